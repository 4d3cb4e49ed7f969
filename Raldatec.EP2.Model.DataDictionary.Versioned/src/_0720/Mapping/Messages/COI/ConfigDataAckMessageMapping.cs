/*
 * Registers AutoMapper maps between the unversioned COI ConfigDataAck and this version's
 * ConfigDataAckMessage wrapper and its inner ConfigDataAck, in both directions.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.COI;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Messages.COI
{
    public static class ConfigDataAckMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // The whole source object is mapped into the wrapper's inner ConfigDataAck, which
            // relies on the map registered next; ParentContainer and Ep2Extensions are left unset.
            mapperCfg.CreateMap<Unversioned.Messages.COI.ConfigDataAck, ConfigDataAckMessage>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ConfigDataAck, opt => opt.MapFrom(y => y));

            mapperCfg.CreateMap<Unversioned.Messages.COI.ConfigDataAck, ConfigDataAck>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());

            // The reverse direction copies MessageNumber, SCId and AcquirerId from the inner
            // ConfigDataAck, flattening the wrapper back into the unversioned message.
            mapperCfg.CreateMap<ConfigDataAckMessage, Unversioned.Messages.COI.ConfigDataAck>()
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataAck.MessageNumber))
                .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.ConfigDataAck.SCId))
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ConfigDataAck.AcquirerId));
        }
    }
}
