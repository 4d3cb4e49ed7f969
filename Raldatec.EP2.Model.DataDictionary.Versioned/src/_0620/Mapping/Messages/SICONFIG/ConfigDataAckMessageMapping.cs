/*
 * Registers three AutoMapper maps that convert between the 0620 wrapper message, which holds its
 * fields in a nested ConfigDataAck, and the flat unversioned ConfigDataAck. Reading flattens the
 * nested fields; writing rebuilds the nesting with the third map.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Messages.SICONFIG
{
    public static class ConfigDataAckMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Each destination field reads through the nested ConfigDataAck object rather than the
            // wrapper itself.
            mapperCfg.CreateMap<_0620.Messages.SICONFIG.ConfigDataAckMessage,
                        Model.DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataAck>()                      
                .ForMember(dest => dest.SCId, opt => opt.MapFrom(src => src.ConfigDataAck.SCId))
                .ForMember(dest => dest.TerminalId, opt => opt.MapFrom(src => src.ConfigDataAck.TerminalId))
                .ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataAck.MessageNumber))
                ;

            // The whole flat source becomes the source for the nested ConfigDataAck, so the inner
            // object is produced by the map below.
            mapperCfg.CreateMap<Model.DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataAck,
                _0620.Messages.SICONFIG.ConfigDataAckMessage>()
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.ConfigDataAck, opt => opt.MapFrom(src => src))
                ;

            // Fields are matched by name; only the two container members are skipped and keep the
            // destination's own values.
            mapperCfg.CreateMap<Model.DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataAck, 
                _0620.Messages.SICONFIG.ConfigDataAck>()              
               .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
               .ForPath(dst => dst.ParentContainer, opt => opt.Ignore())
               ;

        }
    }
}
