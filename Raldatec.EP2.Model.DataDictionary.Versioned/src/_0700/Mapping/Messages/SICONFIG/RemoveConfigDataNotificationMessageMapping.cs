/*
 * Registers AutoMapper maps in both directions between the version 0700
 * RemoveConfigDataNotification message wrapper and the flat unversioned notification. Reading
 * copies RemoveConfigData, SCId, TerminalId and MessageNumber out of the wrapper's nested element.
 * Writing builds the wrapper and leaves its extensions and parent container unset. It then fills
 * the nested element from the same unversioned object through the last map. The alias
 * RemoveConfigDataNotification names the message wrapper, while
 * RemoveConfigDataNotificationVersioned names the nested element.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using RemoveConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.SICONFIG.RemoveConfigDataNotificationMessage;
using RemoveConfigDataNotificationVersioned = Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.SICONFIG.RemoveConfigDataNotification;
using RemoveConfigDataNotificationUnversioned = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.RemoveConfigDataNotification;
using Ep2ExtensionElement = Raldatec.EP2.Model.DataDictionary.Versioned.Common.Ep2ExtensionElement;
using Ep2Container = Raldatec.EP2.Model.DataDictionary.Versioned.Common.Ep2Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Messages.SICONFIG
{
    public static class RemoveConfigDataNotificationMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Every listed value is read through the wrapper's nested RemoveConfigDataNotification
            // property, so a wrapper's own top-level members supply none of these fields.
            mapperCfg.CreateMap<RemoveConfigDataNotification, RemoveConfigDataNotificationUnversioned>()
                .ForMember(dst => dst.RemoveConfigData, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.RemoveConfigData))
                .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.SCId))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.TerminalId))
                    .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.MessageNumber));

            mapperCfg.CreateMap<RemoveConfigDataNotificationUnversioned, RemoveConfigDataNotification>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dest => dest.RemoveConfigDataNotification, opt => opt.MapFrom(src => src));

            // Remaining element members, RemoveConfigData among them, are filled by matching names
            // against the unversioned source, and extensions and parent container stay unmapped.
            mapperCfg.CreateMap<RemoveConfigDataNotificationUnversioned, RemoveConfigDataNotificationVersioned>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
