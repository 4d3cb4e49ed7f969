/*
 * Registers AutoMapper maps between the 0630 notification wrapper message and the unversioned
 * RemoveConfigDataNotification, using the same three-map layout as the acknowledgement. Flattening
 * pulls AcquirerId, RemoveConfigData, TerminalId and MessageNumber from the nested notification.
 * Unflattening hands the whole unversioned object to the nested member, which the name-matching
 * map then fills as the 0630 notification type.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages.SIINIT;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Messages.SIINIT
{
    public static class RemoveConfigDataNotificationMessageMapping
    {
        // map to/from unversioned types
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<RemoveConfigDataNotificationMessage, Unversioned.Messages.SIINIT.RemoveConfigDataNotification>()
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.AcquirerId))
                .ForMember(dst => dst.RemoveConfigData, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.RemoveConfigData))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.TerminalId))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.MessageNumber))
                ;

            // The extension and parent-container properties have no unversioned source and are
            // skipped, while the nested notification is built from the entire source object.
            mapperCfg.CreateMap<Unversioned.Messages.SIINIT.RemoveConfigDataNotification, RemoveConfigDataNotificationMessage>()
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.RemoveConfigDataNotification, opt => opt.MapFrom(src => src))
                ;

            // Other members are copied by matching names.
            mapperCfg.CreateMap<Unversioned.Messages.SIINIT.RemoveConfigDataNotification, Versioned._0630.Messages.SIINIT.RemoveConfigDataNotification>()
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                ;

        }
    }
}
