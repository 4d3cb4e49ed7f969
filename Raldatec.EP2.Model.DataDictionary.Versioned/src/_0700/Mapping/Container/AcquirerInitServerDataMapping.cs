/*
 * Registers both directions of the map between the 7.00 AcquirerInitServerData container and its
 * unversioned counterpart. The caller-supplied Ep2DateConverter handles the dates:
 * ConvertToDateTimeOffset when reading the container and Convert when writing
 * ConfigurationActivationDate back. The key field changes name across the two types, because the
 * container's InitPublicKey pairs with AcquirerInitPublicKeyFormat2.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Container
{
    public static class AcquirerInitServerDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateConverter ep2DateConverter)
        {
            // AcquirerInitPublicKeyFormat1 is ignored, so mapping from 7.00 leaves it unset and
            // only the Format2 key is carried over.
            mapperCfg.CreateMap<Versioned._0700.Container.AcquirerInitServerData, AcquirerInitServerData>()
                .ForMember(dst => dst.ConfigurationActivationDate,
                    opt => opt.MapFrom(src => ep2DateConverter.ConvertToDateTimeOffset(src.ConfigurationActivationDate)))
                .ForMember(dst => dst.AcquirerInitPublicKeyFormat1, opt => opt.Ignore())
                .ForMember(dst => dst.AcquirerInitPublicKeyFormat2, opt => opt.MapFrom(src => src.InitPublicKey))
                .ForMember(dst => dst.DataLastChangeDate, opt => opt.MapFrom(src => ep2DateConverter.ConvertToDateTimeOffset(src.DataLastChangeDate)));

            // DataLastChangeDate is written back to the 7.00 container, as the other direction
            // copies it.
            mapperCfg.CreateMap<AcquirerInitServerData, Versioned._0700.Container.AcquirerInitServerData>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.DataLastChangeDate, opt => opt.MapFrom(src => src.DataLastChangeDate))
                .ForMember(dst => dst.InitPublicKey, opt => opt.MapFrom(src => src.AcquirerInitPublicKeyFormat2))
                .ForMember(dst => dst.ConfigurationActivationDate, opt => opt.MapFrom(src => ep2DateConverter.Convert(src.ConfigurationActivationDate)));
        }
    }
}
