/*
 * Registers the AutoMapper maps that convert the remove-config-data notification in both
 * directions between the flat unversioned form and the 0730 versioned envelope, which holds its
 * fields in a nested RemoveConfigDataNotification payload. Reading copies four fields out of that
 * payload, RemoveConfigData among them. Writing fills the payload with the whole unversioned
 * object through the third map.
 */
using AutoMapper.Configuration;

using Unversioned = Raldatec.EP2.Model.DataDictionary.Unversioned;
using Versioned = Raldatec.EP2.Model.DataDictionary.Versioned;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Messages.SIINIT
{
    /// <summary>
    /// Message mapping class.
    /// </summary>
    public static class RemoveConfigDataNotificationMessageMapping
    {
        /// <summary>
        /// Mappings between messages as declared within unversioned and versioned namespaces.
        /// </summary>
        /// <param name="mapperCfg">
        /// Mapper configuration instance.
        /// </param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
			// Each destination field is read one level down, from the payload, because the flat
			// type has no payload property.
			mapperCfg.CreateMap<Versioned._0730.Messages.SIINIT.RemoveConfigDataNotificationMessage, Unversioned.Messages.SIINIT.RemoveConfigDataNotification>()
				.ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.AcquirerId))
				.ForMember(dst => dst.RemoveConfigData, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.RemoveConfigData))
				.ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.TerminalId))
				.ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.MessageNumber));
			// The parent container and extensions have no unversioned source, so they are ignored.
			mapperCfg.CreateMap<Unversioned.Messages.SIINIT.RemoveConfigDataNotification, Versioned._0730.Messages.SIINIT.RemoveConfigDataNotificationMessage>()
				.ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
				.ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
				.ForMember(dst => dst.RemoveConfigDataNotification, opt => opt.MapFrom(src => src));
			// Builds the nested payload; its remaining members, RemoveConfigData included, are
			// matched by name.
			mapperCfg.CreateMap<Unversioned.Messages.SIINIT.RemoveConfigDataNotification, Versioned._0730.Messages.SIINIT.RemoveConfigDataNotification>()
				.ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
				.ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
