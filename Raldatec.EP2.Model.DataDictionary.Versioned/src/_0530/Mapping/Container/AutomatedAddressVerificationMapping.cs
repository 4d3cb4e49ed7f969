namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Container
{
    #region Using Directives

using AutoMapper;
    using AutoMapper.Configuration;
    using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
    using Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container;

    #endregion Using Directives

    /// <summary>
    /// This is a static class holds all method which are providing automapper conversion purposes for the latest version
    /// by automapper conversion logic generator	/// </summary>
    public static class AutomatedAddressVerificationMapping
    {
        #region Public Methods

        /// <summary>
        /// Creates the map.
        /// </summary>
        /// <param name="mapperCfg">The mapper configuration.</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Version-independent to version-5.30 only. The parent link and extension data are
            // ignored. Every other member, with no dates to convert, is copied by AutoMapper's
            // same-name matching.
            mapperCfg.CreateMap<Unversioned.Container.AutomatedAddressVerification, _0530.Container.AutomatedAddressVerification>()
                .ForMember(x => x.ParentContainer, opt => { opt.Ignore(); })
                .ForMember(x => x.Ep2Extensions, opt => { opt.Ignore(); });
            #region Custom mappings
            // The reverse direction has no member options at all. A member added to one container
            // without a same-named counterpart is therefore silently left unset, unless
            // configuration validation is run.
            mapperCfg.CreateMap<_0530.Container.AutomatedAddressVerification, Unversioned.Container.AutomatedAddressVerification>();
            #endregion Custom mappings
        }

        #endregion Public Methods
    }
}
