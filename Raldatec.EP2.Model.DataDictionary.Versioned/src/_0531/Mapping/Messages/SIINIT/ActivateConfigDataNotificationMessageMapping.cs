/*
 * Registers the same three-way AutoMapper mapping for the 0531 SIINIT activate-config
 * notification. The message envelope is flattened into the unversioned notification by reading
 * AcquirerId, TerminalId and MessageNumber from its nested body. The reverse direction rebuilds
 * the envelope by feeding the whole flat object into the flat-to-versioned-body map. All three
 * maps need to be in the same configuration for that to resolve.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.SIINIT;
using AutoMapper.Configuration;
using ActivateConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.ActivateConfigDataNotification;
using VersionedSiinit = Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.SIINIT;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.SIINIT
{
public static class ActivateConfigDataNotificationMessageMapping
{
	public static void CreateMap(MapperConfigurationExpression mapperCfg)
	{
		mapperCfg.CreateMap<ActivateConfigDataNotificationMessage, ActivateConfigDataNotification>()
		.ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ActivateConfigDataNotification.AcquirerId))
		.ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ActivateConfigDataNotification.TerminalId))
		.ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ActivateConfigDataNotification.MessageNumber));

		mapperCfg.CreateMap<ActivateConfigDataNotification, ActivateConfigDataNotificationMessage>()
		.ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
		.ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
		.ForMember(dst => dst.ActivateConfigDataNotification, opt => opt.MapFrom(src => src));

		// Other members are matched by name. Ep2Extensions and ParentContainer are excluded.
		mapperCfg.CreateMap<ActivateConfigDataNotification, VersionedSiinit.ActivateConfigDataNotification>()
		.ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
		.ForMember(dst => dst.ParentContainer, opt => opt.Ignore());
	}
}
}
