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
    public static class AcquirerInitServerDataStatusMapping
    {
        #region Public Methods

        /// <summary>
        /// Creates the map.
        /// </summary>
        /// <param name="mapperCfg">The mapper configuration.</param>
        /// <param name="ep2DateConverter">The ep2date converter.</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateConverter ep2DateConverter)
        {
            // Only the version-independent to version-5.30 direction is registered for this status
            // container. The parent link and extension data are ignored, so they stay at whatever
            // value the destination already holds. DataLastChangeDate is also ignored, so it is
            // never filled from the source here. Only the activation date goes through the date
            // converter.
            mapperCfg.CreateMap<Unversioned.Container.AcquirerInitServerData, AcquirerInitServerDataStatus>()
                .ForMember(x => x.ParentContainer, opt => { opt.Ignore(); })
                .ForMember(x => x.Ep2Extensions, opt => { opt.Ignore(); })
                .ForMember(x => x.DataLastChangeDate, opt => { opt.Ignore(); })
                .ForMember(x => x.ConfigurationActivationDate, opt => { opt.MapFrom(y => ep2DateConverter.Convert(y.ConfigurationActivationDate)); });
            #region Custom mappings
            #endregion Custom mappings
        }

        #endregion Public Methods
    }
}
