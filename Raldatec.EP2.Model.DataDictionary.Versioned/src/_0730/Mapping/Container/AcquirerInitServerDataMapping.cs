/*
 * Registers both AutoMapper directions between the versioned 0730 AcquirerInitServerData container
 * and its unversioned counterpart, using the shared Ep2DateConverter for the date fields. Members
 * not configured below are matched by name.
 */
using g = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using v = Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container;
using AutoMapper;
using AutoMapper.Configuration;
using System;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Container
{
    public static class AcquirerInitServerDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateConverter ep2DateConverter)
        {
            // From versioned to unversioned, both dates go through ConvertToDateTimeOffset.
            // InitPublicKey feeds AcquirerInitPublicKeyFormat2, and AcquirerInitPublicKeyFormat1
            // keeps its default.
            mapperCfg.CreateMap<v.AcquirerInitServerData, g.AcquirerInitServerData>()
                .ForMember(dst => dst.ConfigurationActivationDate, opt => { opt.MapFrom(src => ep2DateConverter.ConvertToDateTimeOffset(src.ConfigurationActivationDate)); })
                .ForMember(dst => dst.AcquirerInitPublicKeyFormat1, opt => opt.Ignore())
                .ForMember(dst => dst.AcquirerInitPublicKeyFormat2, opt => opt.MapFrom(src => src.InitPublicKey))
                .ForMember(dst => dst.DataLastChangeDate, opt => { opt.MapFrom(src=>ep2DateConverter.ConvertToDateTimeOffset(src.DataLastChangeDate)); });
            // From unversioned to versioned, DataLastChangeDate is ignored and stays at its
            // default. ConfigurationActivationDate uses Convert, the counterpart of the outbound
            // call, and InitPublicKey is read back from AcquirerInitPublicKeyFormat2.
            mapperCfg.CreateMap<g.AcquirerInitServerData, v.AcquirerInitServerData>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.DataLastChangeDate, opt => opt.Ignore())
                .ForMember(dst => dst.InitPublicKey, opt => opt.MapFrom(src => src.AcquirerInitPublicKeyFormat2))
                .ForMember(dst => dst.ConfigurationActivationDate, opt => opt.MapFrom(src => ep2DateConverter.Convert(src.ConfigurationActivationDate)));
        }
    }
}
