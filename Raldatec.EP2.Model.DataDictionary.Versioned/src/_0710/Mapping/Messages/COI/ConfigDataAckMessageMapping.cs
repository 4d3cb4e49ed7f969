/*
 * Registers AutoMapper maps between the unversioned ConfigDataAck and the versioned message
 * wrapper, in both directions, on the configuration expression the caller passes in.
 */
using AutoMapper;
using AutoMapper.Configuration;
using UnversionedCOI = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI;
using Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.COI;
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Messages.COI
{
    
    public static class ConfigDataAckMessageMapping
    {
        public static void CreateMap (MapperConfigurationExpression mapperCfg)
        {
            // Wraps the unversioned acknowledgement by mapping the whole source object into the
            // nested ConfigDataAck member, which relies on the map registered next.
            mapperCfg.CreateMap<UnversionedCOI.ConfigDataAck, ConfigDataAckMessage>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ConfigDataAck, opt => opt.MapFrom(y => y));

            // Container and extension members are ignored, so configuration validation does not
            // report them as unmapped.
            mapperCfg.CreateMap<UnversionedCOI.ConfigDataAck, ConfigDataAck>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());

            // Flattens the wrapper by reading these three fields from its nested acknowledgement,
            // while other destination members fall back to AutoMapper's name matching.
            mapperCfg.CreateMap<ConfigDataAckMessage, UnversionedCOI.ConfigDataAck>()
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataAck.MessageNumber))
                .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.ConfigDataAck.SCId))
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ConfigDataAck.AcquirerId));
        }
    }
}
