/*
 * Registers the same three-way AutoMapper pattern for the SICONFIG activation notification. The
 * versioned message wraps a nested ActivateConfigDataNotification, and the unversioned type is
 * flat. Inbound, the SCId, TerminalId and MessageNumber values are lifted out of the nested
 * object. Outbound, the whole flat object is mapped into a new nested versioned object.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Messages.SICONFIG
{
    public static class ActivateConfigDataNotificationMessageMapping
    {
          
        /// <summary>
        /// Inbound, only the three named fields reach the unversioned object. Ep2Extensions and
        /// ParentContainer on the versioned message are not carried across, so a round trip comes
        /// back with them unset.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {            
            //Mapping from the versioned ActivateConfigDataNotificationMessage to the unversioned ActivateConfigDataNotification
            mapperCfg.CreateMap<_0520.Messages.SICONFIG.ActivateConfigDataNotificationMessage, ActivateConfigDataNotification>()
                .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.ActivateConfigDataNotification.SCId))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ActivateConfigDataNotification.TerminalId))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ActivateConfigDataNotification.MessageNumber));

            //Mapping from the unversioned ActivateConfigDataNotification to the versioned ActivateConfigDataNotificationMessage
            mapperCfg.CreateMap<ActivateConfigDataNotification, _0520.Messages.SICONFIG.ActivateConfigDataNotificationMessage>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dest => dest.ActivateConfigDataNotification, opt => opt.MapFrom(src => src));

            // Any member whose name matches is copied from the flat source. ParentContainer and
            // Ep2Extensions have no counterpart there, so they are ignored rather than reported as
            // unmapped.
            mapperCfg.CreateMap<ActivateConfigDataNotification, _0520.Messages.SICONFIG.ActivateConfigDataNotification>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
