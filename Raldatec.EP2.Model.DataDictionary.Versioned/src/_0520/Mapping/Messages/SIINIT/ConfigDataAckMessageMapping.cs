/*
 * Registers AutoMapper maps in both directions between the versioned SIINIT config-data
 * acknowledgement message, which wraps a nested ConfigDataAck, and the flat unversioned
 * ConfigDataAck, for use by a caller-supplied mapper configuration.
 */
using AutoMapper;
using AutoMapper.Configuration;

using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

using g = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;
using v = Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.SIINIT;


namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Messages.SIINIT
{
	public static class ConfigDataAckMessageMapping
	{
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			// Flattens the three identifying fields out of the nested ConfigDataAck onto the flat
			// type.
			mapperCfg.CreateMap<v.ConfigDataAckMessage, g.ConfigDataAck>()
				.ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ConfigDataAck.AcquirerId))
				.ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ConfigDataAck.TerminalId))
				.ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataAck.MessageNumber));

			// Wraps the flat object back by mapping it whole into the nested member, which uses
			// the map below; the extension and parent links stay unset.
			mapperCfg.CreateMap<g.ConfigDataAck, v.ConfigDataAckMessage>()
				.ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
				.ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.ConfigDataAck, opt => opt.MapFrom(src => src));

			// Builds that nested member, leaving the same two links unset.
			mapperCfg.CreateMap<g.ConfigDataAck, v.ConfigDataAck>()
				.ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
				.ForPath(dst => dst.ParentContainer, opt => opt.Ignore());
		}
	}
}
