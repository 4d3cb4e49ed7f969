/*
 * Registers three AutoMapper maps that convert the SICONFIG config data acknowledgement between
 * the 0510 versioned model and the unversioned model. The versioned message wraps a nested
 * ConfigDataAck, so the forward map reads its fields from that nested object. The reverse map
 * copies the whole unversioned object into that nested member through the third map, so all three
 * must be registered on the same configuration.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using Ep2Message = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using Ep2VersionedModel = Raldatec.EP2.Model.DataDictionary.Versioned._0510;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Messages.SICONFIG
{
    public static class ConfigDataAckMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Ep2VersionedModel.Messages.SICONFIG.ConfigDataAckMessage, Ep2Message.ConfigDataAck>()
			    //In order to prevent infinitive loops between unversioned and 0510 message classes, the 0510 ConfigDataAckMessageMapping and ConfigDataAckMessage refer only to the 0510 ConfigDataAck class
			    //-> the ConfigDataAckMapping includes the mapping for the unversioned ConfigDataAck class
			    .ForMember("SCId", opt => opt.MapFrom(src => src.ConfigDataAck.SCId))
			    .ForMember("TerminalId", opt => opt.MapFrom(src => src.ConfigDataAck.TerminalId))
			    .ForMember("MessageNumber", opt => opt.MapFrom(src => src.ConfigDataAck.MessageNumber));

			mapperCfg.CreateMap<Ep2Message.ConfigDataAck, Ep2VersionedModel.Messages.SICONFIG.ConfigDataAckMessage>()
				.ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
			    .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
			    .ForMember(dst => dst.ConfigDataAck, opt => opt.MapFrom(src => src));

			mapperCfg.CreateMap<Ep2Message.ConfigDataAck, Ep2VersionedModel.Messages.SICONFIG.ConfigDataAck>()
					.ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
					.ForPath(dst => dst.ParentContainer, opt => opt.Ignore());
        }
    }
}
