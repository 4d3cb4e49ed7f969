/*
 * Registers AutoMapper maps between the unversioned COI ConfigDataAck and the 0610
 * ConfigDataAckMessage wrapper with its inner ConfigDataAck, in both directions.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Messages.COI
{
    public static  class ConfigDataAckMessageMapping
    {
        /// <summary>
        /// Creates the map.
        /// </summary>
        /// <param name="mapperCfg">The mapper CFG.</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // The wrapper's ConfigDataAck member takes the whole source object, which AutoMapper
            // turns into the inner type through the map registered next; ParentContainer and
            // Ep2Extensions are left unmapped.
            mapperCfg.CreateMap<Unversioned.Messages.COI.ConfigDataAck, Versioned._0610.Messages.COI.ConfigDataAckMessage>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ConfigDataAck, opt => opt.MapFrom(y => y));

            mapperCfg.CreateMap<Unversioned.Messages.COI.ConfigDataAck, Versioned._0610.Messages.COI.ConfigDataAck>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());

            // The reverse map flattens the wrapper by reading MessageNumber, SCId and AcquirerId
            // from the inner ConfigDataAck rather than from the wrapper itself.
            mapperCfg.CreateMap<Versioned._0610.Messages.COI.ConfigDataAckMessage, Unversioned.Messages.COI.ConfigDataAck>()
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataAck.MessageNumber))
                .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.ConfigDataAck.SCId))
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ConfigDataAck.AcquirerId));
        }
    }
}
