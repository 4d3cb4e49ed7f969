/*
 * Sets up two-way AutoMapper conversion between the versioned 0520 configuration notification
 * wrapper and the flat unversioned ConfigDataNotification. The nested notification inside the
 * wrapper is copied to or from the same flat object.
 */
using AutoMapper;
using AutoMapper.Configuration;
using UnversionedSiconfig = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.SICONFIG;
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Messages.SICONFIG
{
	public static class ConfigDataNotificationMessageMapping
	{
		/// <summary>
		/// AutoMapper resolves maps only when the configuration is built, so the order of these
		/// three registrations does not matter.
		/// </summary>
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			// Each flat field, including both data blocks, comes from the wrapper's nested
			// ConfigDataNotification.
			mapperCfg.CreateMap<ConfigDataNotificationMessage, UnversionedSiconfig.ConfigDataNotification>()
				.ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.ConfigDataNotification.SCId))
				.ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataNotification.MessageNumber))
				.ForMember(dst => dst.TerminalConfigData, opt => opt.MapFrom(src => src.ConfigDataNotification.TerminalConfigData))
				.ForMember(dst => dst.AcquirerInitServerData, opt => opt.MapFrom(src => src.ConfigDataNotification.AcquirerInitServerData))
				.ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ConfigDataNotification.TerminalId));
			// The whole flat source becomes the nested notification, so this map depends on the
			// next one.
			mapperCfg.CreateMap<UnversionedSiconfig.ConfigDataNotification, ConfigDataNotificationMessage>()
				.ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
				.ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
				.ForMember(dest => dest.ConfigDataNotification, opt => opt.MapFrom(src => src));
			// This map fills the nested notification's remaining members by matching names, and it
			// leaves the container link and extensions unset.
			mapperCfg.CreateMap<UnversionedSiconfig.ConfigDataNotification, ConfigDataNotification>()
				.ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
				.ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore());
		}
	}
}
