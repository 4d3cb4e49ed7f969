/*
 * Registers AutoMapper maps between the 0600 versioned session-end message and the unversioned
 * SessionEnd model. Inbound, four fields are lifted out of the message's nested SessionEnd body.
 * Outbound, a new versioned message is built from the unversioned object, and its body comes from
 * the third map. The maps must be added to the configuration before a mapper is built from it.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.SIINIT;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Messages.SIINIT
{
    public static class SessionEndMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Flattens the wrapper: each destination field reads through src.SessionEnd, so the
            // data comes from the nested body and not from the wrapper itself.
            mapperCfg.CreateMap<SessionEndMessage, Unversioned.Messages.SIINIT.SessionEnd>()
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.SessionEnd.AcquirerId))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.SessionEnd.TerminalId))
                .ForMember(dst => dst.TransactionSequenceCounter, opt => opt.MapFrom(src => src.SessionEnd.TransactionSequenceCounter))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.SessionEnd.MessageNumber))
            ;

            // mapping for cloning message (outgoing versioned messages must not be modified)
            mapperCfg.CreateMap<Unversioned.Messages.SIINIT.SessionEnd, SessionEndMessage>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.SessionEnd, opt => opt.MapFrom(src => src))
            ;
            // Body map reached through the MapFrom(src => src) rule above. ParentContainer and
            // Ep2Extensions stay unset, and the remaining members are matched by name.
            mapperCfg.CreateMap<Unversioned.Messages.SIINIT.SessionEnd, _0600.Messages.SIINIT.SessionEnd>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
            ;
        }
    }
}
