/*
 * Registers three AutoMapper maps for the 0531 SIINIT activate-config acknowledgement: from the
 * message envelope to the flat unversioned object, back from the flat object to the envelope, and
 * from the flat object to the versioned body type. The envelope map depends on the body map.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.SIINIT;
using AutoMapper.Configuration;
using ActivateConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.ActivateConfigDataAck;
using VersionedSiinit = Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.SIINIT;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.SIINIT
{
public static class ActivateConfigDataAckMessageMapping
{
	public static void CreateMap(MapperConfigurationExpression mapperCfg)
	{
		// Lifts the three identifiers out of the nested body, so a null body on the source message
		// leaves them unset.
		mapperCfg.CreateMap<ActivateConfigDataAckMessage, ActivateConfigDataAck>()
		.ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ActivateConfigDataAck.AcquirerId))
		.ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ActivateConfigDataAck.TerminalId))
		.ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ActivateConfigDataAck.MessageNumber));

		// Ep2Extensions and ParentContainer get no source value and are ignored rather than left
		// as unmapped members.
		mapperCfg.CreateMap<ActivateConfigDataAck, ActivateConfigDataAckMessage>()
		.ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
		.ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
		.ForMember(dst => dst.ActivateConfigDataAck, opt => opt.MapFrom(src => src));

		mapperCfg.CreateMap<ActivateConfigDataAck, VersionedSiinit.ActivateConfigDataAck>()
		.ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
		.ForPath(dst => dst.ParentContainer, opt => opt.Ignore());
	}
}
}
