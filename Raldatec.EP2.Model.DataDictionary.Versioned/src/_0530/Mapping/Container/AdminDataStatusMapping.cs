namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Container
{
    #region Using Directives

using AutoMapper;
    using AutoMapper.Configuration;
    using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
    using Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;

    #endregion Using Directives

    /// <summary>
    /// This is a static class holds all method which are providing automapper conversion purposes for the latest version
    /// by automapper conversion logic generator	/// </summary>
    public static class AdminDataStatusMapping
    {
        #region Public Methods

        /// <summary>
        /// Creates the map.
        /// </summary>
        /// <param name="mapperCfg">The mapper configuration.</param>
        /// <param name="ep2DateConverter">The ep2date converter.</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateConverter ep2DateConverter)
        {
            // Version-independent admin data also feeds the version-5.30 status container, so a
            // change to the AdminData members may need matching changes here. The dates go through
            // Convert as in the full AdminData map. MerchantId is named explicitly, but it maps
            // from the member of the same name.
            mapperCfg.CreateMap<Unversioned.Container.AdminData, AdminDataStatus>()
                .ForMember(x => x.ParentContainer, opt => { opt.Ignore(); })
                .ForMember(x => x.Ep2Extensions, opt => { opt.Ignore(); })
                .ForMember(x => x.ConfigurationActivationDate, opt => { opt.MapFrom(y => ep2DateConverter.Convert(y.ConfigurationActivationDate)); })
                .ForMember(x => x.DataLastChangeDate, opt => { opt.MapFrom(y => ep2DateConverter.Convert(y.DataLastChangeDate)); })
                .ForMember(x => x.MerchantId, opt => { opt.MapFrom(y => y.MerchantId); });
            #region Custom mappings
            #endregion Custom mappings
        }

        #endregion Public Methods
    }
}
