/*
 * Registers AutoMapper maps between the unversioned COI ConfigDataAck and the 0700 versioned
 * types. The forward path fills the versioned wrapper message, then fills its nested ConfigDataAck
 * from the same source object through the second map. The reverse path lifts three fields out of
 * that nested ConfigDataAck.
 */
using System.Xml.Serialization;
using Raldatec.Common.AmountLibrary;
using AutoMapper;
using AutoMapper.Configuration;
using RaldatecCommon = Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using RaldatecCoi = Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.COI;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Messages.COI
{
	public static class ConfigDataAckMessageMapping
	{
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			{
				// ParentContainer and Ep2Extensions are ignored, so the mapper leaves them unset.
				mapperCfg.CreateMap<Model.DataDictionary.Unversioned.Messages.COI.ConfigDataAck, RaldatecCoi.ConfigDataAckMessage>()
					.ForMember(x => x.ParentContainer,
						opt => opt.Ignore())
					.ForMember(x => x.Ep2Extensions,
						opt => opt.Ignore())
					.ForMember(x => x.ConfigDataAck,
						opt => opt.MapFrom(y => y));
			}
			{
				mapperCfg.CreateMap<Model.DataDictionary.Unversioned.Messages.COI.ConfigDataAck, RaldatecCoi.ConfigDataAck>()
					.ForMember(x => x.ParentContainer,
						opt => opt.Ignore())
					.ForMember(x => x.Ep2Extensions,
						opt => opt.Ignore());
			}
			{
				// Only MessageNumber, SCId and AcquirerId are read, all from the nested
				// ConfigDataAck.
				mapperCfg.CreateMap<RaldatecCoi.ConfigDataAckMessage, Model.DataDictionary.Unversioned.Messages.COI.ConfigDataAck>()
					.ForMember(dst => dst.MessageNumber,
						opt => opt.MapFrom(src => src.ConfigDataAck.MessageNumber))
					.ForMember(dst => dst.SCId,
						opt => opt.MapFrom(src => src.ConfigDataAck.SCId))
					.ForMember(dst => dst.AcquirerId,
						opt => opt.MapFrom(src => src.ConfigDataAck.AcquirerId));
			}

		}
	}
}
