/*
 * Registers AutoMapper maps between the versioned 0530 ConfigDataAck message wrapper and the
 * unversioned ConfigDataAck, in both directions; the reverse direction needs the third map to
 * build the wrapper's nested object.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Messages.SIINIT
{
    public static class ConfigDataAckMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Flattens the nested ConfigDataAck, copying its acquirer, terminal and message number
            // onto the unversioned object.
            mapperCfg.CreateMap<Versioned._0530.Messages.SIINIT.ConfigDataAckMessage, Unversioned.Messages.SIINIT.ConfigDataAck>()
                     .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ConfigDataAck.AcquirerId))
                     .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ConfigDataAck.TerminalId))
                     .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataAck.MessageNumber));

            // Passing the whole source to ConfigDataAck lets the next map build the nested
            // versioned object.
            mapperCfg.CreateMap<Unversioned.Messages.SIINIT.ConfigDataAck, Versioned._0530.Messages.SIINIT.ConfigDataAckMessage>()
                     .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                     .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                     .ForMember(dst => dst.ConfigDataAck, opt => opt.MapFrom(src => src));

            // Ep2Extensions and ParentContainer are ignored, so AutoMapper does not set them.
            mapperCfg.CreateMap<Unversioned.Messages.SIINIT.ConfigDataAck, Versioned._0530.Messages.SIINIT.ConfigDataAck>()
                     .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
                     .ForPath(dst => dst.ParentContainer, opt => opt.Ignore());
        }
    }
}
