/*
 * Registers AutoMapper maps that convert the version 0700 COI config data notification between its
 * nested message form and the flat unversioned form. The outward map reads every field from the
 * message's inner ConfigDataNotification, and the two return maps rebuild that inner object from
 * the flat source.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Messages.COI
{
	/// <summary>
	/// Mapping des ConfigDataNotification via AutoMapper
	/// </summary>
	public static class ConfigDataNotificationMessageMapping
	{
		/// <summary>
		/// Adds all three maps to the given configuration expression, so it has to run before a
		/// mapper is built from that expression.
		/// </summary>
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			mapperCfg.CreateMap<DataDictionary.Versioned._0700.Messages.COI.ConfigDataNotificationMessage, DataDictionary.Unversioned.Messages.COI.ConfigDataNotification>()
				.ForMember(dst => dst.AdminData, opt => { opt.MapFrom(src => src.ConfigDataNotification.AdminData); })
				.ForMember(dst => dst.AcquirerId, opt => { opt.MapFrom(src => src.ConfigDataNotification.AcquirerId); })
				.ForMember(dst => dst.DataProcessingCommand, opt => opt.MapFrom(src => new NullableShortToEnumConverter<DataDictionary.Unversioned.DataElements.DataProcessingCommand>().Convert(src.ConfigDataNotification.DataProcessingCommand)))
				.ForMember(dst => dst.MessageNumber, opt => { opt.MapFrom(src => src.ConfigDataNotification.MessageNumber); })
				.ForMember(dst => dst.SCId, opt => { opt.MapFrom(src => src.ConfigDataNotification.SCId); })
				.ForMember(dst => dst.Terminal, opt => { opt.MapFrom(src => src.ConfigDataNotification.TerminalConfigData); });

			mapperCfg.CreateMap<DataDictionary.Unversioned.Messages.COI.ConfigDataNotification, DataDictionary.Versioned._0700.Messages.COI.ConfigDataNotificationMessage>()
				.ForMember(dst => dst.ParentContainer, opt => { opt.Ignore(); })
				.ForMember(dst => dst.Ep2Extensions, opt => { opt.Ignore(); })
				.ForMember(dst => dst.ConfigDataNotification, opt => { opt.MapFrom(src => src); });

			// Terminal and TerminalConfigData differ in name, so they are paired explicitly, and
			// the container links are left unset.
			mapperCfg.CreateMap<DataDictionary.Unversioned.Messages.COI.ConfigDataNotification, DataDictionary.Versioned._0700.Messages.COI.ConfigDataNotification>()
				.ForMember(dst => dst.TerminalConfigData, opt => { opt.MapFrom(src => src.Terminal); })
				.ForMember(dst => dst.ParentContainer, opt => { opt.Ignore(); })
				.ForMember(dst => dst.Ep2Extensions, opt => { opt.Ignore(); });
		}
	}
}
