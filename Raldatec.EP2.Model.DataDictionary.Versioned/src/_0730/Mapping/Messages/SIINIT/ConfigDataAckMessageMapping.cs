/*
 * Registers the AutoMapper maps between the versioned ConfigDataAckMessage wrapper, its nested
 * ConfigDataAck body and the unversioned ConfigDataAck, following the same three-map pattern as
 * ActivateConfigDataNotificationMessageMapping.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Messages.SIINIT
{
	using AutoMapper;
	using AutoMapper.Configuration;
	using _0730.Messages.SIINIT;

	public static class ConfigDataAckMessageMapping
	{
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{ 
			mapperCfg.CreateMap<ConfigDataAckMessage, Unversioned.Messages.SIINIT.ConfigDataAck>()
				.ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ConfigDataAck.AcquirerId))
				.ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ConfigDataAck.TerminalId))
				.ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataAck.MessageNumber))
				;
		
			mapperCfg.CreateMap<Unversioned.Messages.SIINIT.ConfigDataAck, ConfigDataAckMessage>()
				.ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
				.ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
				.ForMember(dst => dst.ConfigDataAck, opt => opt.MapFrom(src => src))
				;
		
			// ParentContainer and Ep2Extensions are left unset on the nested body, just as on the
			// wrapper above.
			mapperCfg.CreateMap<Unversioned.Messages.SIINIT.ConfigDataAck, ConfigDataAck>()
				.ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
				.ForPath(dst => dst.ParentContainer, opt => opt.Ignore());
		
		}
	}
}
