/*
 * Registers AutoMapper maps in both directions between the 0600 SICONFIG session-end wrapper
 * message and the flat unversioned SessionEnd, on a configuration the caller builds afterwards.
 */
using AutoMapper;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Messages.SICONFIG
{
public static class SessionEndMessageMapping
{
    public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
    {
        // The wrapper keeps its fields in a nested SessionEnd, so each of the five flat fields is
        // read from src.SessionEnd; for example, src.SessionEnd.TerminalId becomes dst.TerminalId.
        mapperCfg.CreateMap<EP2.Model.DataDictionary.Versioned._0600.Messages.SICONFIG.SessionEndMessage, EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.SessionEnd>().ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.SessionEnd.SCId)).ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.SessionEnd.TerminalId)).ForMember(dst => dst.LocalDate, opt => opt.MapFrom(src => src.SessionEnd.LocalDate)).ForMember(dst => dst.LocalTime, opt => opt.MapFrom(src => src.SessionEnd.LocalTime)).ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.SessionEnd.MessageNumber));
        // The whole flat object is the source for the nested SessionEnd, which AutoMapper converts
        // through the next map. ParentContainer and Ep2Extensions get no value from the source.
        mapperCfg.CreateMap<EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.SessionEnd, EP2.Model.DataDictionary.Versioned._0600.Messages.SICONFIG.SessionEndMessage>().ForMember(dest => dest.ParentContainer, opt => opt.Ignore()).ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore()).ForMember(dest => dest.SessionEnd, opt => opt.MapFrom(src => src));
        // This map must also be registered, because the wrapper map above relies on it for the
        // nested member.
        mapperCfg.CreateMap<EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.SessionEnd, EP2.Model.DataDictionary.Versioned._0600.Messages.SICONFIG.SessionEnd>().ForMember(dest => dest.ParentContainer, opt => opt.Ignore()).ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore());
    }
    
}
}
