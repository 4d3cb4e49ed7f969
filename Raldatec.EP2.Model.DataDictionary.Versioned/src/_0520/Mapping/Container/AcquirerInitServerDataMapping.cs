/*
 * Registers the two AutoMapper maps between the unversioned and 5.2.0 acquirer initialization
 * server data, converting date members with the supplied Ep2DateConverter. The converter is
 * captured inside the MapFrom lambdas, so it runs each time a map is executed rather than while
 * the configuration is built. The instance passed in must therefore stay usable for as long as the
 * resulting mapper is used.
 */
using System;
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Container
{
    /// <summary>
    /// Mapping class for Acquirer Container: 5.2.0
    /// </summary>
    public static class AcquirerInitServerDataMapping
    {
        /// <summary>
        /// Defines the FROM(Unversioned) and TO(Versioned) mappings.
        /// </summary>
        /// <param name="mapperCfg">The <see cref="MapperConfigurationExpression"/>.</param>
        /// <param name="ep2DateConverter">The initialized Ep2DateConverter instance.</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateConverter ep2DateConverter)
        {
            #region ACQUIRER INITIALIZATION DATA

            // 5.2.0 to unversioned: both date members go through ConvertToDateTimeOffset. The
            // versioned InitPublicKey fills AcquirerInitPublicKeyFormat1, and Format2 is ignored
            // and keeps its default.
            mapperCfg.CreateMap<Versioned._0520.Container.AcquirerInitServerData, AcquirerInitServerData>()
                .ForMember(
                    x => x.ConfigurationActivationDate,
                    opt => opt.MapFrom(y => ep2DateConverter.ConvertToDateTimeOffset(y.ConfigurationActivationDate))
                )
                .ForMember(
                    x => x.AcquirerInitPublicKeyFormat1,
                    opt => opt.MapFrom(y => y.InitPublicKey)
                )
                .ForMember(
                    x => x.AcquirerInitPublicKeyFormat2,
                    opt => opt.Ignore()
                )
                .ForMember(
                    dst => dst.DataLastChangeDate,
                    opt => opt.MapFrom(src => ep2DateConverter.ConvertToDateTimeOffset(src.DataLastChangeDate))
                );

            // Unversioned to 5.2.0 converts only ConfigurationActivationDate back, through
            // Convert. DataLastChangeDate is ignored, so it is not carried to the versioned
            // object. Only the Format1 init key becomes InitPublicKey.
            mapperCfg.CreateMap<AcquirerInitServerData, Versioned._0520.Container.AcquirerInitServerData>()
                .ForMember(
                    x => x.ParentContainer,
                    opt => opt.Ignore())
                .ForMember(
                    x => x.Ep2Extensions,
                    opt => opt.Ignore())
                .ForMember(
                    x => x.DataLastChangeDate,
                    opt => opt.Ignore()
                )
                .ForMember(
                    x => x.InitPublicKey,
                    opt => opt.MapFrom(y => y.AcquirerInitPublicKeyFormat1)
                )
                .ForMember(
                    x => x.ConfigurationActivationDate,
                    opt => opt.MapFrom(y => ep2DateConverter.Convert(y.ConfigurationActivationDate))
                );
            #endregion
        }
    }
}
