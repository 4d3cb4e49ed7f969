/*
 * Registers AutoMapper maps in both directions between the 0501 SIINIT remove-config-data
 * notification message and the flat unversioned RemoveConfigDataNotification. The versioned
 * message keeps its acquirer ID, terminal ID, message number and RemoveConfigData payload in a
 * nested RemoveConfigDataNotification. Reading lifts them out of it, and writing passes the whole
 * unversioned object to that nested member for the third map to fill.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Messages.SIINIT
{
    public static class RemoveConfigDataNotificationMessageMapping
    {
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Versioned._0501.Messages.SIINIT.RemoveConfigDataNotificationMessage, Unversioned.Messages.SIINIT.RemoveConfigDataNotification>()
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.AcquirerId))
                .ForMember(dst => dst.RemoveConfigData, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.RemoveConfigData))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.TerminalId))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.MessageNumber));

            mapperCfg.CreateMap<Unversioned.Messages.SIINIT.RemoveConfigDataNotification, Versioned._0501.Messages.SIINIT.RemoveConfigDataNotificationMessage>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.RemoveConfigDataNotification, opt => opt.MapFrom(src => src));

            // Members whose names match between the unversioned type and the nested notification
            // type are copied by convention. Only the two envelope members, which the unversioned
            // type lacks, are ignored.
            mapperCfg.CreateMap<Unversioned.Messages.SIINIT.RemoveConfigDataNotification, Versioned._0501.Messages.SIINIT.RemoveConfigDataNotification>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
