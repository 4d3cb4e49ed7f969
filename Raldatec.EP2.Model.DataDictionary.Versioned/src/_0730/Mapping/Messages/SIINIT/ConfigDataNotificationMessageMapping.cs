/*
 * Registers AutoMapper maps that move a 0730 config data notification between its versioned
 * wrapper form and the flat unversioned form, in both directions. Reading a versioned message
 * pulls every listed field out of its nested ConfigDataNotification. Writing one hands the whole
 * unversioned object to that nested property, which the third map fills. The maps only take effect
 * once the configuration expression is built.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Messages.SIINIT
{
	using AutoMapper;
	using AutoMapper.Configuration;

	/// <summary>
	/// Creates and defines the mapping profiles for version 0730 <see cref="Versioned._0730.Messages.SIINIT.ConfigDataNotificationMessage"/>. 
	/// </summary>
	public static class ConfigDataNotificationMessageMapping
	{
		/// <summary>
		/// Maps the versioned <see cref="Versioned._0730.Messages.SIINIT.ConfigDataNotificationMessage"/> to the unversioned <see cref="Unversioned.Messages.SIINIT.ConfigDataNotification"/> and back.
		/// </summary>
		/// <remarks>
		/// Specific type mapping for the top-level <see cref="Unversioned.Messages.SIINIT.ConfigDataNotification"/> to make the first-level container inherited types disappear. 
		/// </remarks>
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			// Each destination member is read one level down, through src.ConfigDataNotification,
			// so the wrapper layer does not appear in the unversioned result.
			mapperCfg.CreateMap<Versioned._0730.Messages.SIINIT.ConfigDataNotificationMessage, Unversioned.Messages.SIINIT.ConfigDataNotification>()
				.ForMember(dst => dst.AcquirerConfigData, opt => opt.MapFrom(src => src.ConfigDataNotification.AcquirerConfigData))
				.ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ConfigDataNotification.AcquirerId))
				.ForMember(dst => dst.CardProfileTableData, opt => opt.MapFrom(src => src.ConfigDataNotification.CardProfileTableData))
				.ForMember(dst => dst.CertificationAuthData, opt => opt.MapFrom(src => src.ConfigDataNotification.CertificationAuthData))
				.ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataNotification.MessageNumber))
				.ForMember(dst => dst.TerminalApplicationConfigData, opt => opt.MapFrom(src => src.ConfigDataNotification.TerminalApplicationConfigData))
				.ForMember(dst => dst.TerminalApplicationConfigDataECommerce, opt => opt.MapFrom(src => src.ConfigDataNotification.TerminalApplicationConfigDataECommerce))
				.ForMember(dst => dst.TerminalContactlessApplicationConfigData, opt => opt.MapFrom(src => src.ConfigDataNotification.TerminalContactlessApplicationConfigData))
				.ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ConfigDataNotification.TerminalId));

			// MapFrom(src => src) maps the whole unversioned object onto the nested property, and
			// AutoMapper resolves that through the map below. The ignored members are left at
			// their defaults and are not flagged as unmapped by configuration validation.
			mapperCfg.CreateMap<Unversioned.Messages.SIINIT.ConfigDataNotification, Versioned._0730.Messages.SIINIT.ConfigDataNotificationMessage>()
				.ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
				.ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
				.ForMember(dst => dst.ConfigDataNotification, opt => opt.MapFrom(src => src));

			// Members are copied by AutoMapper's same-name convention, except the two ignored
			// container members.
			mapperCfg.CreateMap<Unversioned.Messages.SIINIT.ConfigDataNotification, Versioned._0730.Messages.SIINIT.ConfigDataNotification>()
				.ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
				.ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore());
		}
	}
}
