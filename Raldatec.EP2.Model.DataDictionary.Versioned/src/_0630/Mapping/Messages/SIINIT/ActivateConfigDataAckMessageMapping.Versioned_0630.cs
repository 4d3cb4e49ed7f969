/*
 * Registers AutoMapper maps between the unversioned ActivateConfigDataAck and the versioned 0630
 * ActivateConfigDataAckMessage wrapper, in both directions. Reading flattens the wrapper's nested
 * element. Writing rebuilds that nested element through a third map, from the unversioned type to
 * the versioned inner type, so all three maps must be in the same configuration.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;
using Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages.SIINIT;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Messages.SIINIT
{
    /// <summary>
    /// Mapping class for type ActivateConfigDataAckMessage
    /// </summary>
    public static class ActivateConfigDataAckMessageMapping
    {
        /// <summary>
        /// Configures the CreateMap mapping
        /// </summary>
        /// <param name="mapperCfg"></param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Flattens the wrapper: all three values, MessageNumber included, come from the nested
            // ActivateConfigDataAck element.
            mapperCfg.CreateMap<ActivateConfigDataAckMessage, Unversioned.Messages.SIINIT.ActivateConfigDataAck>()
                .ForMember(dst => dst.AcquirerId, opt => { opt.MapFrom(src => src.ActivateConfigDataAck.AcquirerId); })

                .ForMember(dst => dst.TerminalId, opt => { opt.MapFrom(src => src.ActivateConfigDataAck.TerminalId); })

                .ForMember(dst => dst.MessageNumber, opt => { opt.MapFrom(src => src.ActivateConfigDataAck.MessageNumber); })
               ;
            // The whole unversioned object is the source for the nested element, so AutoMapper
            // uses the map below to fill it. The wrapper's extensions and parent container stay
            // unset.
            mapperCfg.CreateMap<Unversioned.Messages.SIINIT.ActivateConfigDataAck, ActivateConfigDataAckMessage>()
                .ForMember(dst => dst.Ep2Extensions, opt => { opt.Ignore(); })
                .ForMember(dst => dst.ParentContainer, opt => { opt.Ignore(); })
                .ForMember(dst => dst.ActivateConfigDataAck, opt => { opt.MapFrom(src => src); })
               ;

            // ForPath ignores keep the inner element from getting extensions or a parent container
            // from the unversioned source.
            mapperCfg.CreateMap<Unversioned.Messages.SIINIT.ActivateConfigDataAck, Versioned._0630.Messages.SIINIT.ActivateConfigDataAck>()
                .ForPath(dst => dst.Ep2Extensions, opt => { opt.Ignore(); })
                .ForPath(dst => dst.ParentContainer, opt => { opt.Ignore(); })
           ;
        }
    }
}
