/*
 * Registers AutoMapper maps that convert a remove-config-data notification between its unversioned
 * form and the versioned message, whose fields sit in a nested body. The notification carries a
 * RemoveConfigData payload as well as the identifying fields. Writing back needs two maps: one
 * builds the outer message, and the other fills its body.
 */
using AutoMapper;
using AutoMapper.Configuration;

using UnversionedRemoveConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.RemoveConfigDataNotification;
using VersionedRemoveConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.SIINIT.RemoveConfigDataNotification;
using VersionedRemoveConfigDataNotificationMessage = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.SIINIT.RemoveConfigDataNotificationMessage;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Messages.SIINIT
{
    public static class RemoveConfigDataNotificationMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<VersionedRemoveConfigDataNotificationMessage, UnversionedRemoveConfigDataNotification>()
                // only copy fields from DDF contained in Body, DDF-Level not supported by Mapping
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.AcquirerId))
                .ForMember(dst => dst.RemoveConfigData, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.RemoveConfigData))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.TerminalId))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.MessageNumber));

            // ParentContainer and Ep2Extensions are not set from the unversioned notification, so
            // they are ignored to pass configuration validation.
            mapperCfg.CreateMap<UnversionedRemoveConfigDataNotification, VersionedRemoveConfigDataNotificationMessage>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.RemoveConfigDataNotification, opt => opt.MapFrom(src => src));

            // This map turns the unversioned notification into the body and ignores the same two
            // members as the outer message map.
            mapperCfg.CreateMap<UnversionedRemoveConfigDataNotification, VersionedRemoveConfigDataNotification>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
