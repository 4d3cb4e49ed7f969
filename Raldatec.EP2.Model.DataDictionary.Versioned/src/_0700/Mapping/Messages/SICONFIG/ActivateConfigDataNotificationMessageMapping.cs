/*
 * Registers the AutoMapper maps for an activation notification, in the same way as the
 * acknowledgement mapping. The version 0700 message wrapper is flattened into the unversioned
 * notification by copying SCId, TerminalId and MessageNumber from its nested notification. The
 * reverse direction rebuilds that nested object from the unversioned one.
 */
using AutoMapper;
using AutoMapper.Configuration;

using ActivateConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ActivateConfigDataNotification;
using Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.SICONFIG;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Messages.SICONFIG
{
    public static class ActivateConfigDataNotificationMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg
                .CreateMap<ActivateConfigDataNotificationMessage, ActivateConfigDataNotification>()
                    .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.ActivateConfigDataNotification.SCId))
                    .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ActivateConfigDataNotification.TerminalId))
                    .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ActivateConfigDataNotification.MessageNumber));
            // ParentContainer and Ep2Extensions are left unset, and the nested notification comes
            // from mapping the entire source through the map registered next.
            mapperCfg
                .CreateMap<ActivateConfigDataNotification, ActivateConfigDataNotificationMessage>()
                    .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                    .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                    .ForMember(dest => dest.ActivateConfigDataNotification, opt => opt.MapFrom(src => src));
            // Copies members by matching name and ignores the container and extension members, so
            // they stay unset on the versioned object.
            mapperCfg
                .CreateMap<ActivateConfigDataNotification, Versioned._0700.Messages.SICONFIG.ActivateConfigDataNotification>()
                    .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                    .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
