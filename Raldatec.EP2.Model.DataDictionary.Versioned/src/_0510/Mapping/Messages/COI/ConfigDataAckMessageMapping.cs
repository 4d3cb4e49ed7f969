/*
 * Registers AutoMapper maps between the unversioned ConfigDataAck and the 0510
 * ConfigDataAckMessage wrapper, which holds the acknowledgement as a nested ConfigDataAck. Going
 * to 0510, the whole source object fills the nested member; coming back, fields are read from that
 * nested member.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.COI;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Messages.COI
{
    public static class ConfigDataAckMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Mapping the source to itself lets AutoMapper fill the nested ConfigDataAck through
            // the map registered next. ParentContainer and Ep2Extensions are ignored, so they are
            // never filled from the source.
            mapperCfg.CreateMap<Unversioned.Messages.COI.ConfigDataAck,
                _0510.Messages.COI.ConfigDataAckMessage>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ConfigDataAck, opt => opt.MapFrom(y => y));

            mapperCfg.CreateMap<Unversioned.Messages.COI.ConfigDataAck,
                    _0510.Messages.COI.ConfigDataAck>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());

            // MessageNumber, SCId and AcquirerId are set explicitly from the nested
            // acknowledgement, because the wrapper does not carry them at its top level.
            mapperCfg.CreateMap<_0510.Messages.COI.ConfigDataAckMessage, Unversioned.Messages.COI.ConfigDataAck>()
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataAck.MessageNumber))
                .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.ConfigDataAck.SCId))
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ConfigDataAck.AcquirerId));
        }
    }
}
