/*
 * Registers AutoMapper maps in both directions between the unversioned config data acknowledgement
 * and its versioned message wrapper, which holds the fields in a nested ConfigDataAck.
 */
using AutoMapper;
using AutoMapper.Configuration;
using unv = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI;
using v = Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.COI;
using vm = Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.COI;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.COI
{
    public static class ConfigDataAckMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Flattens the wrapper by reading each field from the nested ConfigDataAck.
            mapperCfg.CreateMap<vm.ConfigDataAckMessage, unv.ConfigDataAck>()
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataAck.MessageNumber))
                .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.ConfigDataAck.SCId))
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ConfigDataAck.AcquirerId));

            // The whole source object is mapped into the nested ConfigDataAck, so this map depends
            // on the map below. ParentContainer and Ep2Extensions are left unset.
            mapperCfg.CreateMap<unv.ConfigDataAck, vm.ConfigDataAckMessage>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ConfigDataAck, opt => opt.MapFrom(y => y));

            // Supplies the nested conversion used by the wrapper map above.
            mapperCfg.CreateMap<unv.ConfigDataAck, v.ConfigDataAck>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
