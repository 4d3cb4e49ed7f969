/*
 * Registers AutoMapper maps in both directions between the 0531 versioned configuration data
 * notification message and the flat unversioned ConfigDataNotification; the versioned message
 * keeps its data in a nested ConfigDataNotification. The first map lifts five nested members onto
 * the flat type. The second puts the flat object back into the nested member, and the third map
 * builds that nested object.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.SICONFIG;
using MsgContainer = Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages;
using Refactored = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.SICONFIG
{
	public static class ConfigDataNotificationMessageMapping
	{
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			mapperCfg.CreateMap<ConfigDataNotificationMessage, Refactored.ConfigDataNotification>()
				.ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.ConfigDataNotification.SCId))
				.ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataNotification.MessageNumber))
				.ForMember(dst => dst.TerminalConfigData, opt => opt.MapFrom(src => src.ConfigDataNotification.TerminalConfigData))
				.ForMember(dst => dst.AcquirerInitServerData, opt => opt.MapFrom(src => src.ConfigDataNotification.AcquirerInitServerData))
				.ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ConfigDataNotification.TerminalId));

			// Mapping from src itself hands the whole flat object to the third map below, so both
			// maps must be in the same configuration.
			mapperCfg.CreateMap<Refactored.ConfigDataNotification, ConfigDataNotificationMessage>()
				.ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
				.ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
				.ForMember(dest => dest.ConfigDataNotification, opt => opt.MapFrom(src => src));

			// Members with matching names are copied; ParentContainer and Ep2Extensions are not
			// set by this map and keep whatever value the new object starts with.
			mapperCfg.CreateMap<Refactored.ConfigDataNotification, ConfigDataNotification>()
				.ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
				.ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore());
		}
	}
}
