/*
 * Registers AutoMapper maps that convert the 0720 RemoveConfigDataNotificationMessage wrapper to
 * and from the unversioned RemoveConfigDataNotification. Reading copies each field out of the
 * nested RemoveConfigDataNotification part. Writing maps the whole unversioned object onto that
 * part, which needs the third map. Because of that dependency, all three maps must be registered
 * on the same configuration.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.SIINIT;

using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Messages.SIINIT
{
    public static class RemoveConfigDataNotificationMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<RemoveConfigDataNotificationMessage, Unversioned.Messages.SIINIT.RemoveConfigDataNotification>()
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.AcquirerId))
                .ForMember(dst => dst.RemoveConfigData, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.RemoveConfigData))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.TerminalId))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.MessageNumber));

            mapperCfg.CreateMap<Unversioned.Messages.SIINIT.RemoveConfigDataNotification, RemoveConfigDataNotificationMessage>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.RemoveConfigDataNotification, opt => opt.MapFrom(src => src));

            // ParentContainer and Ep2Extensions exist only on the versioned side, so they are
            // ignored and left unset after mapping.
            mapperCfg.CreateMap<Unversioned.Messages.SIINIT.RemoveConfigDataNotification, RemoveConfigDataNotification>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
