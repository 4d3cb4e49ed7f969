/*
 * Registers AutoMapper maps in both directions between the 0600 acknowledgement message, which
 * nests its fields in a ResetTerminalAck element, and the flat unversioned ResetTerminalAck.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Messages.SICONFIG
{
	public static class ResetTerminalAckMessageMapping
	{
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			// Flattens the message: SCId, TerminalId and MessageNumber come from the nested
			// element, not the wrapper.
			mapperCfg.CreateMap<Versioned._0600.Messages.SICONFIG.ResetTerminalAckMessage, Unversioned.Messages.SICONFIG.ResetTerminalAck>()
				.ForMember(dest => dest.SCId, opt => opt.MapFrom(src => src.ResetTerminalAck.SCId))
				.ForMember(dest => dest.TerminalId, opt => opt.MapFrom(src => src.ResetTerminalAck.TerminalId))
				.ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.ResetTerminalAck.MessageNumber))
				;

			// The flat source is mapped whole into the nested element by the map below, so both
			// maps must share this configuration.
			mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.ResetTerminalAck, Versioned._0600.Messages.SICONFIG.ResetTerminalAckMessage>()
				.ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
				.ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
				.ForMember(dst => dst.ResetTerminalAck, opt => opt.MapFrom(src => src))
				;

			// The element's fields copy across by matching names.
			mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.ResetTerminalAck, Versioned._0600.Messages.SICONFIG.ResetTerminalAck>()
				.ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
				.ForPath(dst => dst.ParentContainer, opt => opt.Ignore())
				;
		}
	}
}
