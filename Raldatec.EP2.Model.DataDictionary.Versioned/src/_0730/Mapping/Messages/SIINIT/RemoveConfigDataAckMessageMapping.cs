/*
 * Registers the AutoMapper maps that convert the remove-config-data acknowledgement in both
 * directions between the flat unversioned form and the 0730 versioned envelope, which holds its
 * fields in a nested RemoveConfigDataAck payload. Reading flattens the payload's fields. Writing
 * fills the envelope's payload with the whole unversioned object, and this relies on the third map
 * to build it.
 */
using AutoMapper.Configuration;

using Unversioned = Raldatec.EP2.Model.DataDictionary.Unversioned;
using Versioned = Raldatec.EP2.Model.DataDictionary.Versioned;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Messages.SIINIT
{
    /// <summary>
    /// Message mapping class.
    /// </summary>
    public static class RemoveConfigDataAckMessageMapping
    {
        /// <summary>
        /// Mappings between messages as declared within unversioned and versioned namespaces.
        /// </summary>
        /// <param name="mapperCfg">
        /// Mapper configuration instance.
        /// </param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
			// Pulls AcquirerId, TerminalId and MessageNumber up from the nested payload, because
			// the flat destination has no payload property.
			mapperCfg.CreateMap<Versioned._0730.Messages.SIINIT.RemoveConfigDataAckMessage, Unversioned.Messages.SIINIT.RemoveConfigDataAck>()
				.ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.RemoveConfigDataAck.AcquirerId))
				.ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.RemoveConfigDataAck.TerminalId))
				.ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.RemoveConfigDataAck.MessageNumber));
			// The two ignored members have no unversioned source, and ignoring them stops
			// configuration validation from reporting them as unmapped.
			mapperCfg.CreateMap<Unversioned.Messages.SIINIT.RemoveConfigDataAck, Versioned._0730.Messages.SIINIT.RemoveConfigDataAckMessage>()
				.ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
				.ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
				.ForMember(dst => dst.RemoveConfigDataAck, opt => opt.MapFrom(src => src));
			// Builds the nested payload; members other than the ignored two are matched by name.
			mapperCfg.CreateMap<Unversioned.Messages.SIINIT.RemoveConfigDataAck, Versioned._0730.Messages.SIINIT.RemoveConfigDataAck>()
				.ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
				.ForPath(dst => dst.ParentContainer, opt => opt.Ignore());
        }
    }
}
