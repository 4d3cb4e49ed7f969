/*
 * Registers AutoMapper maps in both directions between the 0531 versioned acknowledgement message
 * and the flat unversioned ConfigDataAck; the versioned message keeps its fields in a nested
 * ConfigDataAck.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.SICONFIG;
using MsgContainer = Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages;
using Refactored = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.SICONFIG
{
	public static class ConfigDataAckMessageMapping
	{
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			// Flattens the message by reading SCId, TerminalId and MessageNumber from its nested
			// ConfigDataAck.
			mapperCfg.CreateMap<ConfigDataAckMessage, Refactored.ConfigDataAck>()
				.ForMember(dest => dest.SCId, opt => opt.MapFrom(src => src.ConfigDataAck.SCId))
				.ForMember(dest => dest.TerminalId, opt => opt.MapFrom(src => src.ConfigDataAck.TerminalId))
				.ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataAck.MessageNumber));

			// Puts the whole flat object into the nested ConfigDataAck member, which relies on the
			// map below being registered in the same configuration.
			mapperCfg.CreateMap<Refactored.ConfigDataAck, ConfigDataAckMessage>()
				.ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
				.ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
				.ForMember(dst => dst.ConfigDataAck, opt => opt.MapFrom(src => src));

			// Other members are copied by matching names; Ep2Extensions and ParentContainer are
			// left unmapped, as they are on the outer message.
			mapperCfg.CreateMap<Refactored.ConfigDataAck, ConfigDataAck>()
				.ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
				.ForPath(dst => dst.ParentContainer, opt => opt.Ignore());
		}
	}
}
