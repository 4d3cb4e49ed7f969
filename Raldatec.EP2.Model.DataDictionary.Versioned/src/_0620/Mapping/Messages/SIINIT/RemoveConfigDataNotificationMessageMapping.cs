/*
 * Registers AutoMapper maps that convert the unversioned RemoveConfigDataNotification to and from
 * the 0620 wrapper message, whose fields sit in a nested RemoveConfigDataNotification part. The
 * first map lifts those fields out of the nested part. The second puts the flat object back in,
 * building that part through the third map, so all three must be in one configuration.
 */
using AutoMapper;
using AutoMapper.Configuration;
using UnversionedContainer = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using VersionedContainer = Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container;
using UnversionedMessages = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;
using VersionedMessages = Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.SIINIT;
using VersionedCommon = Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Messages.SIINIT
{
  public static class RemoveConfigDataNotificationMessageMapping
  {
    public static void CreateMap(MapperConfigurationExpression mapperCfg)
    {
      mapperCfg.CreateMap<VersionedMessages.RemoveConfigDataNotificationMessage, UnversionedMessages.RemoveConfigDataNotification>()
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.AcquirerId))
                .ForMember(dst => dst.RemoveConfigData, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.RemoveConfigData))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.TerminalId))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.MessageNumber))
;
        
 mapperCfg.CreateMap<UnversionedMessages.RemoveConfigDataNotification, VersionedMessages.RemoveConfigDataNotificationMessage>()
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.RemoveConfigDataNotification , opt => opt.MapFrom(src => src))
                
;
        
        // Members with matching names are copied, while the versioned-only ParentContainer and
        // Ep2Extensions stay unset.
        mapperCfg.CreateMap<UnversionedMessages.RemoveConfigDataNotification, VersionedMessages.RemoveConfigDataNotification>()
          .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
          .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
;

    }
  }
}
