/*
 * Registers AutoMapper maps in both directions between the 0710 AcquirerInitServerData container
 * and its unversioned counterpart, on a configuration expression the caller passes in. Dates cross
 * through the shared Ep2DateConverter: ConvertToDateTimeOffset on the way in and Convert on the
 * way out.
 */
using AutoMapper;
using AutoMapper.Configuration;

using unversion = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using v0710 = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container;
using Common = Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using System;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Container
{
    public static class AcquirerInitServerDataMapping
    {
        /// <summary>
        /// Both maps must be registered before the configuration is built into a mapper. The
        /// converter instance is captured by the lambdas and is used each time a map runs, not at
        /// registration.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateConverter ep2DateConverter)
        {

            // PublicKeyFormat1 has no 0710 source and stays unset; the 0710 InitPublicKey fills
            // Format2. DataLastChangeDate goes through the date converter.
            mapperCfg.CreateMap<v0710.AcquirerInitServerData, unversion.AcquirerInitServerData>()
                .ForMember(dst => dst.ConfigurationActivationDate, opt => opt.MapFrom(src => ep2DateConverter.ConvertToDateTimeOffset(src.ConfigurationActivationDate)))

                //fields for unified distribution and version specific content
                .ForMember(dst => dst.AcquirerInitPublicKeyFormat1, opt => opt.Ignore())
                .ForMember(dst => dst.AcquirerInitPublicKeyFormat2, opt => opt.MapFrom(src => src.InitPublicKey))
                .ForMember(dst => dst.DataLastChangeDate, opt => opt.MapFrom(src => ep2DateConverter.ConvertToDateTimeOffset(src.DataLastChangeDate)));


            // On the way back, the 0710 InitPublicKey is filled only from Format2, so a Format1
            // key is dropped. DataLastChangeDate is left unset, and the parent link and extensions
            // are not copied.
            mapperCfg.CreateMap<unversion.AcquirerInitServerData, v0710.AcquirerInitServerData>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())

                .ForMember(dst => dst.DataLastChangeDate, opt => opt.Ignore())
                .ForMember(dst => dst.InitPublicKey, opt => opt.MapFrom(src => src.AcquirerInitPublicKeyFormat2))
                .ForMember(dst => dst.ConfigurationActivationDate, opt => opt.MapFrom(src => ep2DateConverter.Convert(src.ConfigurationActivationDate)));


        }
    }
}
