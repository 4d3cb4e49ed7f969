/*
 * Registers AutoMapper maps that convert the versioned 0510 SIINIT config-data acknowledgement
 * message to and from its unversioned form, on a configuration passed in by the caller.
 */
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using Raldatec.Common;
using Raldatec.Common.AmountLibrary;
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Messages.SIINIT
{
	public static class ConfigDataAckMessageMapping
	{
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			// Flattening direction: the three identifiers are read from the nested ConfigDataAck
			// element rather than from the message wrapper.
			mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.SIINIT.ConfigDataAckMessage,Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.ConfigDataAck>()
				.ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ConfigDataAck.AcquirerId))
				.ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ConfigDataAck.TerminalId))
				.ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataAck.MessageNumber));
			// Nesting direction: the whole unversioned source feeds the nested ConfigDataAck
			// member, which AutoMapper converts with the map registered below.
			mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.ConfigDataAck,Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.SIINIT.ConfigDataAckMessage>()
				.ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore()) // Top-level element has EP2 extensions
				.ForMember(dst => dst.ParentContainer, opt => opt.Ignore()) // Never mapped to top-level element
				.ForMember(dst => dst.ConfigDataAck, opt => opt.MapFrom(src => src));
			// Inner element map: properties are filled by name matching, while the extensions and
			// parent links are left unset.
			mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.ConfigDataAck,Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.SIINIT.ConfigDataAck>()
				.ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore()) // Top-level element has EP2 extensions
				.ForPath(dst => dst.ParentContainer, opt => opt.Ignore()); // Never mapped to top-level element
		}
	}
}
