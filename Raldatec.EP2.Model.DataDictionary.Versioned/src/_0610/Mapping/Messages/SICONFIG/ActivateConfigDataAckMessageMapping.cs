using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Messages.SICONFIG
{
    /// <summary>
    /// Mapper for ActivateConfigDataAckMessage using AutoMapper
    /// </summary>    
    public static class ActivateConfigDataAckMessageMapping
    {
        /// <summary>
        /// Registers both directions for the acknowledgement; call once while building the mapper
        /// configuration, before it is sealed.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // The versioned message wraps the payload in an inner element, so the flat unversioned
            // fields are read from that element.
            mapperCfg.CreateMap<_0610.Messages.SICONFIG.ActivateConfigDataAckMessage, Unversioned.Messages.SICONFIG.ActivateConfigDataAck>()
                //Top level remappings
                .ForMember(dest => dest.SCId, opt => opt.MapFrom(src => src.ActivateConfigDataAck.SCId))
                .ForMember(dest => dest.TerminalId, opt => opt.MapFrom(src => src.ActivateConfigDataAck.TerminalId))
                .ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.ActivateConfigDataAck.MessageNumber));

            // Mapping the whole source onto the inner element relies on the map registered below
            // for the element type itself.
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.ActivateConfigDataAck, _0610.Messages.SICONFIG.ActivateConfigDataAckMessage >()
                //Top level remappings
                .ForMember(dst => dst.ActivateConfigDataAck, opt => opt.MapFrom(src => src))
                //Ignore members that are not present in the Unversioned model
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore());

            // Without ignoring these, configuration validation would report them as unmapped
            // destination members.
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.ActivateConfigDataAck, _0610.Messages.SICONFIG.ActivateConfigDataAck>()
                //Ignore members that are not present in the Unversioned model
                .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForPath(dst => dst.ParentContainer, opt => opt.Ignore());
        }
    }
}
