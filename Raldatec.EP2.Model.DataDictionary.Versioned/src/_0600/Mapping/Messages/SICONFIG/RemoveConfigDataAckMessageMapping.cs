/*
 * Registers AutoMapper maps that turn a versioned remove-config-data acknowledgement message,
 * which wraps an inner acknowledgement, into the flat unversioned acknowledgement and back again.
 * CreateMap must run on the configuration expression before the mapper is built.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.SICONFIG;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Messages.SICONFIG
{
    public static class RemoveConfigDataAckMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Unwraps the message: SCId, TerminalId and MessageNumber are all read from the inner
            // RemoveConfigDataAck member, not from the outer message.
            mapperCfg.CreateMap<RemoveConfigDataAckMessage, Unversioned.Messages.SICONFIG.RemoveConfigDataAck>()
                .ForMember(dest => dest.SCId, opt => opt.MapFrom(src => src.RemoveConfigDataAck.SCId))
                .ForMember(dest => dest.TerminalId, opt => opt.MapFrom(src => src.RemoveConfigDataAck.TerminalId))
                .ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.RemoveConfigDataAck.MessageNumber));
            
            // Wraps the whole unversioned object as the inner member. Extensions and the parent
            // container are ignored, so they stay unset.
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.RemoveConfigDataAck, RemoveConfigDataAckMessage>()
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.RemoveConfigDataAck, opt => opt.MapFrom(src => src));
            
            // This is the map that the MapFrom(src => src) above relies on to build the inner
            // versioned acknowledgement.
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.RemoveConfigDataAck, RemoveConfigDataAck>()
                .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForPath(dst => dst.ParentContainer, opt => opt.Ignore());
        }
    }
}
