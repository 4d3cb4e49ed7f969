/*
 * Registers AutoMapper maps that convert the 0501 SICONFIG session-end message wrapper to the
 * unversioned SessionEnd model and back. Reading flattens the fields out of the wrapper's nested
 * SessionEnd element. Writing fills that nested element by running the flat model through the
 * third map.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.SICONFIG;
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;


namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Messages.SICONFIG
{
    public static class SessionEndMessageMapping
    {

        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Flattening: each destination field is read from the wrapper's nested SessionEnd
            // element, not from the wrapper itself.
            mapperCfg.CreateMap<SessionEndMessage, Unversioned.Messages.SICONFIG.SessionEnd>()
          .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.SessionEnd.SCId))
          .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.SessionEnd.TerminalId))
          .ForMember(dst => dst.LocalDate, opt => opt.MapFrom(src => src.SessionEnd.LocalDate))
          .ForMember(dst => dst.LocalTime, opt => opt.MapFrom(src => src.SessionEnd.LocalTime))
          .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.SessionEnd.MessageNumber));

            // ParentContainer and Ep2Extensions are ignored and keep their defaults. SessionEnd
            // receives the whole source object, which AutoMapper converts with the map below.
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.SessionEnd, SessionEndMessage>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dest => dest.SessionEnd, opt => opt.MapFrom(src => src));

            // Members not listed here are matched by name. The same two container and extension
            // members are ignored.
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.SessionEnd, _0501.Messages.SICONFIG.SessionEnd>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore());
        }

    }
}
