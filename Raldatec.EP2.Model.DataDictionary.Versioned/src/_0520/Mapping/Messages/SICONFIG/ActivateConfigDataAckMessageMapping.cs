/*
 * Registers AutoMapper maps between the versioned SICONFIG acknowledgement message, which holds
 * its fields in a nested ActivateConfigDataAck, and the flat unversioned ActivateConfigDataAck.
 * Inbound, SCId, TerminalId and MessageNumber are read out of the nested object; outbound, the
 * flat object becomes a new nested object placed inside the wrapper.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Messages.SICONFIG
{
    public static class ActivateConfigDataAckMessageMapping
    {
          
        /// <summary>
        /// Call this before the configuration is built. The outbound wrapper map relies on the
        /// third map below being registered in the same configuration.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {            
            //Mapping from the versioned ActivateConfigDataAckMessage to the unversioned ActivateConfigDataAck
            mapperCfg.CreateMap<_0520.Messages.SICONFIG.ActivateConfigDataAckMessage, ActivateConfigDataAck>()
                .ForMember(dest => dest.SCId, opt => opt.MapFrom(src => src.ActivateConfigDataAck.SCId))
                .ForMember(dest => dest.TerminalId, opt => opt.MapFrom(src => src.ActivateConfigDataAck.TerminalId))
                .ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.ActivateConfigDataAck.MessageNumber));
              
            //Mapping from the unversioned ActivateConfigDataAck to the versioned ActivateConfigDataAckMessage
            mapperCfg.CreateMap<ActivateConfigDataAck, _0520.Messages.SICONFIG.ActivateConfigDataAckMessage>()
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.ActivateConfigDataAck, opt => opt.MapFrom(src => src));

            // This inner map serves the MapFrom(src => src) above: members with matching names
            // copy across, and the two container members are ignored so validation does not flag
            // them.
            mapperCfg.CreateMap<ActivateConfigDataAck, _0520.Messages.SICONFIG.ActivateConfigDataAck>()
                .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForPath(dst => dst.ParentContainer, opt => opt.Ignore());
        }
    }
}
