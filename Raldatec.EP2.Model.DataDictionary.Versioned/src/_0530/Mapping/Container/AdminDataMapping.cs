/*
 * Registers both directions of the AutoMapper mapping between the version 0530 AdminData container
 * and the unversioned AdminData, so one call to CreateMap with a shared configuration makes either
 * conversion available. Both date members pass through the same Ep2DateConverter instance in each
 * direction, while all other members are matched by name.
 */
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
    public static class AdminDataMapping
    {
        #region Public Methods

        /// <summary>
        /// Creates the map.
        /// </summary>
        /// <param name="mapperCfg">The mapper configuration.</param>
        /// <param name="ep2DateConverter">The ep2date converter.</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateConverter ep2DateConverter)
        {
            // Versioned to unversioned: both dates are turned into DateTimeOffset values by
            // ConvertToDateTimeOffset rather than copied as they stand.
            mapperCfg.CreateMap<_0530.Container.AdminData, Unversioned.Container.AdminData>()
                .ForMember(dst => dst.ConfigurationActivationDate, opt => { opt.MapFrom(src => ep2DateConverter.ConvertToDateTimeOffset(src.ConfigurationActivationDate)); })
                .ForMember(dst => dst.DataLastChangeDate, opt => { opt.MapFrom(src => ep2DateConverter.ConvertToDateTimeOffset(src.DataLastChangeDate)); });
            // Unversioned to versioned: ParentContainer and Ep2Extensions are ignored, so this map
            // never sets them, and the dates go back through Convert.
            mapperCfg.CreateMap<Unversioned.Container.AdminData, _0530.Container.AdminData>()
                .ForMember(dst => dst.ParentContainer, opt => { opt.Ignore(); })
                .ForMember(dst => dst.Ep2Extensions, opt => { opt.Ignore(); })
                .ForMember(dst => dst.ConfigurationActivationDate, opt => { opt.MapFrom(src => ep2DateConverter.Convert(src.ConfigurationActivationDate)); })
                .ForMember(dst => dst.DataLastChangeDate, opt => { opt.MapFrom(src => ep2DateConverter.Convert(src.DataLastChangeDate)); });
            #region Custom mappings
            #endregion Custom mappings
        }

        #endregion Public Methods
    }
}
