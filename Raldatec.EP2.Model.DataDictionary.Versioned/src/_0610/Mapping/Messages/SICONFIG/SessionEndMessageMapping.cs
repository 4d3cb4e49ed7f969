/*
 * Registers AutoMapper maps between the version 0610 SICONFIG session-end message and the
 * unversioned SessionEnd model, in both directions. The versioned message wraps an inner
 * SessionEnd element. Reading flattens that element's fields onto the unversioned object. Writing
 * builds the wrapper and fills the inner element from the same unversioned object.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Messages.SICONFIG
{
    public static class SessionEndMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Each field is read through src.SessionEnd, so the inner element must be set on the
            // wrapper before mapping.
            mapperCfg.CreateMap<Versioned._0610.Messages.SICONFIG.SessionEndMessage, Unversioned.Messages.SICONFIG.SessionEnd>()
                .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.SessionEnd.SCId))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.SessionEnd.TerminalId))
                .ForMember(dst => dst.LocalDate, opt => opt.MapFrom(src => src.SessionEnd.LocalDate))
                .ForMember(dst => dst.LocalTime, opt => opt.MapFrom(src => src.SessionEnd.LocalTime))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.SessionEnd.MessageNumber));

            // MapFrom(src => src) hands the whole unversioned object to the inner SessionEnd
            // member, which the third map below turns into the versioned element.
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.SessionEnd, Versioned._0610.Messages.SICONFIG.SessionEndMessage>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dest => dest.SessionEnd, opt => opt.MapFrom(src => src));

            // ParentContainer and Ep2Extensions have no unversioned counterpart, so they are
            // ignored here and in the wrapper map.
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.SessionEnd, Versioned._0610.Messages.SICONFIG.SessionEnd>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
