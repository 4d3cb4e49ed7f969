/*
 * Registers AutoMapper maps in both directions between the versioned
 * ActivateConfigDataNotificationMessage wrapper and the unversioned
 * ActivateConfigDataNotification. Reading flattens three identifiers out of the wrapper's nested
 * body. Writing rebuilds that body from the whole unversioned object.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Messages.SIINIT
{
	using AutoMapper;
	using AutoMapper.Configuration;
	using _0730.Messages.SIINIT;

	public static class ActivateConfigDataNotificationMessageMapping
	{
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			// Each identifier is read from the nested ActivateConfigDataNotification body, not
			// from the wrapper itself.
			mapperCfg.CreateMap<ActivateConfigDataNotificationMessage, Unversioned.Messages.SIINIT.ActivateConfigDataNotification>()
				.ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ActivateConfigDataNotification.AcquirerId))
				.ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ActivateConfigDataNotification.TerminalId))
				.ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ActivateConfigDataNotification.MessageNumber))
				;
		
			mapperCfg.CreateMap<Unversioned.Messages.SIINIT.ActivateConfigDataNotification, ActivateConfigDataNotificationMessage>()
				.ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
				.ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
				.ForMember(dst => dst.ActivateConfigDataNotification, opt => opt.MapFrom(src => src))
				;
		
			mapperCfg.CreateMap<Unversioned.Messages.SIINIT.ActivateConfigDataNotification, ActivateConfigDataNotification>()
				.ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
				.ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore());
		
		}
	}
}
