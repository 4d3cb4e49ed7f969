/*
 * Registers AutoMapper maps between the versioned remove-config-data notification message, whose
 * payload sits in an inner notification member, and the flat unversioned notification, in both
 * directions. The reverse direction needs two maps. The outer map hands the whole unversioned
 * object to the inner map, which fills the versioned inner notification.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.SICONFIG;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Messages.SICONFIG
{
    public static class RemoveConfigDataNotificationMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // The four fields, including the RemoveConfigData payload, are taken from the inner
            // notification. A field added to the unversioned type needs its own ForMember here.
            mapperCfg.CreateMap<RemoveConfigDataNotificationMessage, Unversioned.Messages.SICONFIG.RemoveConfigDataNotification>()
                .ForMember(dst => dst.RemoveConfigData, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.RemoveConfigData))
                .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.SCId))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.TerminalId))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.MessageNumber));
            
            // Extensions and the parent container are ignored because the unversioned notification
            // carries neither. The inner notification is built from the whole source object.
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.RemoveConfigDataNotification, RemoveConfigDataNotificationMessage>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dest => dest.RemoveConfigDataNotification, opt => opt.MapFrom(src => src));
            
            // Resolves the src => src mapping above. Its remaining members match by name.
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.RemoveConfigDataNotification, RemoveConfigDataNotification>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
