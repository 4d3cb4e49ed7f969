/*
 * Maps the versioned session-end message, which keeps its fields in a nested SessionEnd element,
 * to the flat unversioned SessionEnd model and back. The reverse direction depends on the third
 * map to build that nested element.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Messages.SICONFIG;

public static class SessionEndMessageMapping
{
    public static void CreateMap(MapperConfigurationExpression mapperCfg)
    {
        // Reading flattens the message, copying each field out of the nested element into the
        // same-named flat property.
        mapperCfg.CreateMap<_0630.Messages.SICONFIG.SessionEndMessage, SessionEnd>()
            .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.SessionEnd.SCId))
            .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.SessionEnd.TerminalId))
            .ForMember(dst => dst.LocalDate, opt => opt.MapFrom(src => src.SessionEnd.LocalDate))
            .ForMember(dst => dst.LocalTime, opt => opt.MapFrom(src => src.SessionEnd.LocalTime))
            .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.SessionEnd.MessageNumber));

        // Writing wraps the message: the whole flat model becomes the nested element, converted by
        // the map below. Extension and container members are left unset.
        mapperCfg.CreateMap<SessionEnd, _0630.Messages.SICONFIG.SessionEndMessage>()
            .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
            .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
            .ForMember(dest => dest.SessionEnd, opt => opt.MapFrom(src => src));

        // Converts the flat model into the nested element by matching same-named members, apart
        // from the two ignored ones.
        mapperCfg.CreateMap<SessionEnd, _0630.Messages.SICONFIG.SessionEnd>()
            .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
            .ForMember(dest => dest.ParentContainer, opt => opt.Ignore());
    }
}
