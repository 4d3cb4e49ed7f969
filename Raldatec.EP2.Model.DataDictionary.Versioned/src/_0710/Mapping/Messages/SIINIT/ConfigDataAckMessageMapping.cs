/*
 * Registers two-way AutoMapper maps between the 0710 ConfigDataAckMessage wrapper and the flat
 * unversioned ConfigDataAck. Reading lifts AcquirerId, TerminalId and MessageNumber out of the
 * nested ack. Writing fills the nested ack from the whole flat object.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;
using AutoMapper;
using AutoMapper.Configuration;
using DataDictionary710Messages = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.SIINIT;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Messages.SIINIT
{
    public static class ConfigDataAckMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<DataDictionary710Messages.ConfigDataAckMessage, ConfigDataAck>()
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom<long>(src => src.ConfigDataAck.AcquirerId))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom<string>(src => src.ConfigDataAck.TerminalId))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom<short>(src => src.ConfigDataAck.MessageNumber));

            mapperCfg.CreateMap<ConfigDataAck, DataDictionary710Messages.ConfigDataAckMessage>()
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.ConfigDataAck, opt => opt.MapFrom<ConfigDataAck>(src => src));

            // The container and extension members have no source in the flat ack, so they are
            // ignored and left unset.
            mapperCfg.CreateMap<ConfigDataAck, DataDictionary710Messages.ConfigDataAck>()
                .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForPath(dst => dst.ParentContainer, opt => opt.Ignore());
        }
    }
}
