/*
 * Registers the AutoMapper maps that convert a 0520 configuration acknowledgement between the
 * versioned wrapper message and the flat unversioned ConfigDataAck. Converting back to the wrapper
 * relies on the third map, which builds the nested acknowledgement from that same flat object.
 */
using AutoMapper;
using AutoMapper.Configuration;
using UnversionedSiconfig = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.SICONFIG;
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Messages.SICONFIG
{
	public static class ConfigDataAckMessageMapping
	{
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			// Flattening reads SCId, TerminalId and MessageNumber from the wrapper's nested
			// ConfigDataAck.
			mapperCfg.CreateMap<ConfigDataAckMessage, UnversionedSiconfig.ConfigDataAck>()
				.ForMember(dest => dest.SCId, opt => opt.MapFrom(src => src.ConfigDataAck.SCId))
				.ForMember(dest => dest.TerminalId, opt => opt.MapFrom(src => src.ConfigDataAck.TerminalId))
				.ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataAck.MessageNumber));
			// ParentContainer and Ep2Extensions stay unset. The nested ConfigDataAck is produced
			// by mapping the whole flat source through the map below.
			mapperCfg.CreateMap<UnversionedSiconfig.ConfigDataAck, ConfigDataAckMessage>()
				.ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
				.ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
				.ForMember(dst => dst.ConfigDataAck, opt => opt.MapFrom(src => src));
			mapperCfg.CreateMap<UnversionedSiconfig.ConfigDataAck, ConfigDataAck>()
				.ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
				.ForPath(dst => dst.ParentContainer, opt => opt.Ignore());
		}
	}
}
