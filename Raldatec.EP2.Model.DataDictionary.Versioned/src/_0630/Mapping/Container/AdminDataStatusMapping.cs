/*
 * Registers a one-way AutoMapper map from the unversioned AdminData container to the 0630
 * AdminDataStatus type; no map back is created here.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Container
{
    public static class AdminDataStatusMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg,
            Ep2DateConverter ep2DateConverter)
        {
            // Both dates go through ep2DateConverter.Convert, MerchantId is copied directly,
            // ParentContainer and Ep2Extensions stay unset, and other members match by name.
            mapperCfg.CreateMap<Unversioned.Container.AdminData, _0630.Container.AdminDataStatus>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ConfigurationActivationDate,
                    opt => opt.MapFrom(y => ep2DateConverter.Convert(y.ConfigurationActivationDate)))
                .ForMember(x => x.DataLastChangeDate, opt => opt.MapFrom(y => ep2DateConverter.Convert(y.DataLastChangeDate)))
                .ForMember(x => x.MerchantId, opt => opt.MapFrom(y => y.MerchantId));
        }
    }
}
