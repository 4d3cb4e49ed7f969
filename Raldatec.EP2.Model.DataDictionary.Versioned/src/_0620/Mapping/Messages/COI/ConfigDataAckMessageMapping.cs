/*
 * Registers AutoMapper maps between the unversioned config data acknowledgement and the 0620
 * versioned message wrapper with its nested acknowledgement. Going to the versioned form, the
 * wrapper is filled by mapping the same source into its inner acknowledgement. Coming back, fields
 * are read out of that nested object.
 */
using AutoMapper;
using AutoMapper.Configuration;
using UnversionedConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI.ConfigDataAck;
using Versioned0620ConfigDataAckMessage = Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.COI.ConfigDataAckMessage;
using Versioned0620ConfigDataAck = Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.COI.ConfigDataAck;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Messages.COI
{
    public static class ConfigDataAckMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<UnversionedConfigDataAck, Versioned0620ConfigDataAckMessage>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ConfigDataAck, opt => opt.MapFrom(y => y));
            mapperCfg.CreateMap<UnversionedConfigDataAck, Versioned0620ConfigDataAck>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());


            // This reverse map covers only the wrapper, with each field read from the nested
            // ConfigDataAck.
            mapperCfg.CreateMap<Versioned0620ConfigDataAckMessage, UnversionedConfigDataAck>()
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataAck.MessageNumber))
                .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.ConfigDataAck.SCId))
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ConfigDataAck.AcquirerId));
        }
    }
}
