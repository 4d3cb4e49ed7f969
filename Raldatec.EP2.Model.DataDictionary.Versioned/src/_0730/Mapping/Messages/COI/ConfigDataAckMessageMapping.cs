/*
 * Registers AutoMapper maps that wrap the unversioned ConfigDataAck into the 0730
 * ConfigDataAckMessage and unwrap it back again. The wrapping map depends on the inner-type map
 * registered alongside it in the same configuration.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI;
using Ep2Container = Raldatec.EP2.Model.DataDictionary.Versioned.Common.Ep2Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Messages.COI
{
	// ReSharper disable once InconsistentNaming
	public static class ConfigDataAckMessageMapping
	{
		// ReSharper disable once InconsistentNaming
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			// The whole source object is passed to the nested ConfigDataAck member, which
			// AutoMapper converts using the map declared below.
			mapperCfg.CreateMap<ConfigDataAck, Versioned._0730.Messages.COI.ConfigDataAckMessage >()
				.ForMember(x => x.ParentContainer, opt => opt.Ignore())
				.ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
				.ForMember(x => x.ConfigDataAck, opt => opt.MapFrom(y => y)); 

			mapperCfg.CreateMap<ConfigDataAck, Versioned._0730.Messages.COI.ConfigDataAck>()
				.ForMember(x => x.ParentContainer, opt => opt.Ignore())
				.ForMember(x => x.Ep2Extensions, opt => opt.Ignore());

			// The unwrapping direction reads MessageNumber, SCId and AcquirerId from the nested
			// ConfigDataAck rather than from the wrapper.
			mapperCfg.CreateMap<Versioned._0730.Messages.COI.ConfigDataAckMessage, ConfigDataAck>()
				.ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataAck.MessageNumber))
				.ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.ConfigDataAck.SCId))
				.ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ConfigDataAck.AcquirerId));
		}
	}
}
