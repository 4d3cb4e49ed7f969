/*
 * Registers AutoMapper maps between the 0530 versioned RemoveConfigDataNotification wrapper and
 * the flat unversioned notification. It follows the same unwrap-and-wrap pattern as the ack
 * mapping, but also carries the RemoveConfigData payload alongside acquirer, terminal and message
 * number. The wrapper-building map relies on the inner-notification map being registered on the
 * same configuration.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Messages.SIINIT
{
    using Unversioned = Raldatec.EP2.Model.DataDictionary.Unversioned;
    using Versioned = Raldatec.EP2.Model.DataDictionary.Versioned._0530;

    public static class RemoveConfigDataNotificationMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // The four members are lifted out of the nested RemoveConfigDataNotification, because
            // the wrapper holds them only on that inner object.
            mapperCfg.CreateMap<Versioned.Messages.SIINIT.RemoveConfigDataNotificationMessage, Unversioned.Messages.SIINIT.RemoveConfigDataNotification>()
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.AcquirerId))
                .ForMember(dst => dst.RemoveConfigData, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.RemoveConfigData))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.TerminalId))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.MessageNumber));
            
            // The source object itself becomes the nested notification, so AutoMapper applies the
            // next map to build it; ParentContainer and Ep2Extensions have no source counterpart
            // and stay unset.
            mapperCfg.CreateMap<Unversioned.Messages.SIINIT.RemoveConfigDataNotification, Versioned.Messages.SIINIT.RemoveConfigDataNotificationMessage>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.RemoveConfigDataNotification, opt => opt.MapFrom(src => src));

            // Copies same-named members, RemoveConfigData included, into the inner versioned
            // notification by convention, leaving the two versioned-only members unset.
            mapperCfg.CreateMap<Unversioned.Messages.SIINIT.RemoveConfigDataNotification, Versioned.Messages.SIINIT.RemoveConfigDataNotification>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
