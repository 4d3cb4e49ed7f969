/*
 * Registers AutoMapper maps between the 0530 versioned RemoveConfigDataAck wrapper message and the
 * flat unversioned ack, in both directions. Reading unwraps the nested ack object. Writing wraps
 * the flat ack by handing it to the inner-ack map, so all three maps must be registered on the
 * same configuration.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Messages.SIINIT
{
    using Unversioned = Raldatec.EP2.Model.DataDictionary.Unversioned;
    using Versioned = Raldatec.EP2.Model.DataDictionary.Versioned._0530;

    public static class RemoveConfigDataAckMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // The unversioned ack is flat, so its acquirer, terminal and message number are read
            // from the wrapper's nested RemoveConfigDataAck object.
            mapperCfg.CreateMap<Versioned.Messages.SIINIT.RemoveConfigDataAckMessage, Unversioned.Messages.SIINIT.RemoveConfigDataAck>()
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.RemoveConfigDataAck.AcquirerId))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.RemoveConfigDataAck.TerminalId))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.RemoveConfigDataAck.MessageNumber));
            
            // The whole source becomes RemoveConfigDataAck, which AutoMapper resolves through the
            // next map; ParentContainer and Ep2Extensions have no source member, so they are
            // ignored and left unset.
            mapperCfg.CreateMap<Unversioned.Messages.SIINIT.RemoveConfigDataAck, Versioned.Messages.SIINIT.RemoveConfigDataAckMessage>()
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.RemoveConfigDataAck, opt => opt.MapFrom(src => src));

            // Fills the inner versioned ack from same-named members by convention, ignoring only
            // the two versioned-only members.
            mapperCfg.CreateMap<Unversioned.Messages.SIINIT.RemoveConfigDataAck, Versioned.Messages.SIINIT.RemoveConfigDataAck>()
                .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForPath(dst => dst.ParentContainer, opt => opt.Ignore());
        }
    }
}
