/*
 * Registers a one-way map from the unversioned AdminData to the versioned 0730 AdminDataStatus
 * container, with no reverse map set up here.
 */
using gC = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using v = Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container;
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Container
{
    public static class AdminDataStatusMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateConverter ep2DateConverter)
        {
            // Both dates go through ep2DateConverter.Convert on each mapping, and MerchantId is
            // copied straight from the source property. ParentContainer and Ep2Extensions are not
            // filled and keep their defaults.
            mapperCfg.CreateMap<gC.AdminData, v.AdminDataStatus>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ConfigurationActivationDate, opt => opt.MapFrom(y=>ep2DateConverter.Convert(y.ConfigurationActivationDate)))
                .ForMember(x => x.DataLastChangeDate, opt => opt.MapFrom(y=>ep2DateConverter.Convert(y.DataLastChangeDate)))
                .ForMember(x => x.MerchantId, opt => opt.MapFrom(y=>y.MerchantId));
        }
    }
}
