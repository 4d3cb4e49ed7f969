/*
 * Registers both directions of the map between the 7.00 AdminData container and the unversioned
 * AdminData. Both ConfigurationActivationDate and DataLastChangeDate go through the shared
 * Ep2DateConverter. ConvertToDateTimeOffset is used when reading the container and Convert when
 * writing it.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Container
{
    public static class AdminDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateConverter ep2DateConverter)
        {
            // Members other than the two dates map by matching names.
            mapperCfg.CreateMap<Versioned._0700.Container.AdminData, AdminData>()
                .ForMember(dst => dst.ConfigurationActivationDate, opt => opt.MapFrom(src=>ep2DateConverter.ConvertToDateTimeOffset(src.ConfigurationActivationDate)))
                .ForMember(dst => dst.DataLastChangeDate, opt => opt.MapFrom(src => ep2DateConverter.ConvertToDateTimeOffset(src.DataLastChangeDate)));

            // ParentContainer and Ep2Extensions are ignored, so the 7.00 AdminData produced here
            // has them unset.
            mapperCfg.CreateMap<AdminData, Versioned._0700.Container.AdminData>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ConfigurationActivationDate,
                    opt => opt.MapFrom(src => ep2DateConverter.Convert(src.ConfigurationActivationDate)))
                .ForMember(dst => dst.DataLastChangeDate, opt => opt.MapFrom(src => ep2DateConverter.Convert(src.DataLastChangeDate)));
        }
    }
}
