/*
 * Registers AutoMapper maps in both directions between the internal ConfigDataAck and the EP2
 * version's wrapper message. Inbound, the wrapper's nested element is flattened into the internal
 * object; outbound, the whole internal object becomes that nested element.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;
using Ep2Messages = Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.SIINIT;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Messages.SIINIT
{
    /// <summary>
    /// Auto maps between the internal and EP2 version of the class
    /// </summary>
    public static class ConfigDataAckMessageMapping
    {

        /// <summary>
        /// Maps internal Configuration Data Ack message to EP2 version of it.
        /// </summary>
        /// <param name="mapperCfg">AutoMapper configuration expression</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Reads AcquirerId, TerminalId and MessageNumber from the nested ConfigDataAck
            // element, so a wrapper whose element is missing cannot supply them.
            mapperCfg.CreateMap<Ep2Messages.ConfigDataAckMessage, ConfigDataAck>()
               .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ConfigDataAck.AcquirerId))
               .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ConfigDataAck.TerminalId))
               .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataAck.MessageNumber));

            // The nested element is built from the entire source object through the element map
            // registered below. The extension and parent-container members stay unset.
            mapperCfg.CreateMap<ConfigDataAck, Ep2Messages.ConfigDataAckMessage>()
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.ConfigDataAck, opt => opt.MapFrom(src => src));

            // Members other than the two ignored ones are matched by name.
            mapperCfg.CreateMap<ConfigDataAck, Ep2Messages.ConfigDataAck>()
                .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForPath(dst => dst.ParentContainer, opt =>opt.Ignore());
        }
    }
}
