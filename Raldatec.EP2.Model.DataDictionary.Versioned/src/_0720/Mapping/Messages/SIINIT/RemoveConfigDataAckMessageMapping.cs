/*
 * Converts the 0720 RemoveConfigDataAckMessage wrapper to and from the unversioned
 * RemoveConfigDataAck by registering three AutoMapper maps on the supplied configuration. The
 * outbound map copies each field out of the nested RemoveConfigDataAck part. The inbound map
 * builds that nested part through a separate map, so all three must be registered on the same
 * configuration.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.SIINIT;

using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Messages.SIINIT
{
    public static class RemoveConfigDataAckMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<RemoveConfigDataAckMessage, Unversioned.Messages.SIINIT.RemoveConfigDataAck>()
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.RemoveConfigDataAck.AcquirerId))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.RemoveConfigDataAck.TerminalId))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.RemoveConfigDataAck.MessageNumber));

            // Mapping the whole source object onto the nested member relies on the
            // unversioned-to-RemoveConfigDataAck map registered next.
            mapperCfg.CreateMap<Unversioned.Messages.SIINIT.RemoveConfigDataAck, RemoveConfigDataAckMessage>()
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.RemoveConfigDataAck, opt => opt.MapFrom(src => src));

            // Ep2Extensions and ParentContainer are ignored because the unversioned type has
            // nothing to supply for them, so they stay unset after mapping.
            mapperCfg.CreateMap<Unversioned.Messages.SIINIT.RemoveConfigDataAck, RemoveConfigDataAck>()
                .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForPath(dst => dst.ParentContainer, opt => opt.Ignore());
        }
    }
}
