using AutoMapper;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Container
{
    public static class AdminDataMapping
    {
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg, Ep2DateConverter ep2DateConverter)
        {
            // The 5.01 text dates are parsed back into DateTimeOffset values; every other member
            // is matched by name.
            mapperCfg.CreateMap<AdminData, Unversioned.Container.AdminData>()
                .ForMember(dst => dst.ConfigurationActivationDate, opt => opt.MapFrom(src => ep2DateConverter.ConvertToDateTimeOffset(src.ConfigurationActivationDate)))
                .ForMember(dst => dst.DataLastChangeDate, opt => opt.MapFrom(src => ep2DateConverter.ConvertToDateTimeOffset(src.DataLastChangeDate)));


            // The parent link and extensions are ignored, so they have no unversioned source and
            // AutoMapper's configuration check will not flag them.
            mapperCfg.CreateMap<Unversioned.Container.AdminData, AdminData>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ConfigurationActivationDate, opt => opt.MapFrom(src => ep2DateConverter.Convert(src.ConfigurationActivationDate)))
                .ForMember(dst => dst.DataLastChangeDate, opt => opt.MapFrom(src => ep2DateConverter.Convert(src.DataLastChangeDate)));
               
        }
    }
}
