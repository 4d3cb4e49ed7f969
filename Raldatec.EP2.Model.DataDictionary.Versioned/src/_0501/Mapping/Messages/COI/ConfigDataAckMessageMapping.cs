/*
 * Registers AutoMapper maps between the unversioned ConfigDataAck and the 0501 message types, in
 * both directions. The outgoing map wraps the flat ack inside a ConfigDataAckMessage, and the
 * reverse map flattens it back out. Call CreateMap on the configuration before building a mapper
 * from it.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.COI;
using ConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI.ConfigDataAck;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Messages.COI
{
	public static class ConfigDataAckMessageMapping
	{
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			mapperCfg.CreateMap<ConfigDataAck, ConfigDataAckMessage>()
				.ForMember(x => x.ParentContainer, opt => opt.Ignore())
				.ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
				.ForMember(x => x.ConfigDataAck, opt => opt.MapFrom(y => y));
			mapperCfg.CreateMap<ConfigDataAck, _0501.Messages.COI.ConfigDataAck>()
				.ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
				.ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore());
			// Copies only these three fields back out of the wrapped ack.
			mapperCfg.CreateMap<ConfigDataAckMessage, ConfigDataAck>()
				.ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataAck.MessageNumber))
				.ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.ConfigDataAck.SCId))
				.ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ConfigDataAck.AcquirerId));
		}
	}
}
