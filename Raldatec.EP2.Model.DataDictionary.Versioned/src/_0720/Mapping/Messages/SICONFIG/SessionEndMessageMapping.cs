/*
 * Registers AutoMapper maps between the 0720 session-end message wrapper and the unversioned
 * session-end model. Mapping out of the wrapper flattens the fields of its nested SessionEnd.
 * Mapping into the wrapper nests the whole unversioned object back into SessionEnd, which uses the
 * third map.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.SICONFIG;
using UnversionedSessionEnd = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.SessionEnd;
using VersionedSessionEnd = Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.SICONFIG.SessionEnd;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Messages.SICONFIG
{
    public static class SessionEndMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Each destination field is read one level down, from the wrapper's SessionEnd member,
            // not from the wrapper itself.
            mapperCfg.CreateMap<SessionEndMessage, UnversionedSessionEnd>()
                .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.SessionEnd.SCId))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.SessionEnd.TerminalId))
                .ForMember(dst => dst.LocalDate, opt => opt.MapFrom(src => src.SessionEnd.LocalDate))
                .ForMember(dst => dst.LocalTime, opt => opt.MapFrom(src => src.SessionEnd.LocalTime))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.SessionEnd.MessageNumber));
            
            // MapFrom(src => src) hands the entire unversioned object to SessionEnd, which
            // AutoMapper converts with the map below. ParentContainer and Ep2Extensions are not
            // filled by the mapper.
            mapperCfg.CreateMap<UnversionedSessionEnd, SessionEndMessage>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dest => dest.SessionEnd, opt => opt.MapFrom(src => src));
            // The remaining members match by name. Ignoring the two container fields keeps
            // configuration validation from reporting them as unmapped.
            mapperCfg.CreateMap<UnversionedSessionEnd, VersionedSessionEnd>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore());
            
        }
    }
}
