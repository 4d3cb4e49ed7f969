/*
 * Registers AutoMapper maps that convert the removal notification between its 0610 wrapped message
 * form and the unversioned flat form, in both directions. It follows the same shape as the
 * acknowledgement mapping, but it also carries the RemoveConfigData payload. The reverse direction
 * works in two steps: the wrapper map hands the whole flat object to the inner notification map.
 */
#pragma warning disable 1591

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Messages.SIINIT
{
    using AutoMapper;
    
    
    public static class RemoveConfigDataNotificationMessageMapping
    {
        
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
        {
            // The four flat fields, including the RemoveConfigData payload, come from the nested
            // notification member, not from the wrapper.
            mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Versioned._0610.Messages.SIINIT.RemoveConfigDataNotificationMessage, Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.RemoveConfigDataNotification>().ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.AcquirerId)).ForMember(dst => dst.RemoveConfigData, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.RemoveConfigData)).ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.TerminalId)).ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.MessageNumber));
            // Passing src itself makes AutoMapper use the inner map below to build the nested
            // notification; both ignored members stay unset.
            mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.RemoveConfigDataNotification, Raldatec.EP2.Model.DataDictionary.Versioned._0610.Messages.SIINIT.RemoveConfigDataNotificationMessage>().ForMember(dst => dst.ParentContainer, opt => opt.Ignore()).ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore()).ForMember(dst => dst.RemoveConfigDataNotification, opt => opt.MapFrom(src => src));
            // Without this inner map, the reverse wrapper map has no way to build its nested
            // member.
            mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.RemoveConfigDataNotification, Raldatec.EP2.Model.DataDictionary.Versioned._0610.Messages.SIINIT.RemoveConfigDataNotification>().ForMember(dst => dst.ParentContainer, opt => opt.Ignore()).ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
#pragma warning restore 1591
