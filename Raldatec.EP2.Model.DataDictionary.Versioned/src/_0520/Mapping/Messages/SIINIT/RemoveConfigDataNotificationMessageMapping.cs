/*
 * Registers AutoMapper maps between the versioned RemoveConfigDataNotificationMessage wrapper and
 * the unversioned RemoveConfigDataNotification. Going to unversioned, four fields, including the
 * RemoveConfigData payload, are lifted out of the wrapper's nested notification body. Going back,
 * the wrapper's nested body is filled from the whole unversioned object, which needs the third map
 * in this method.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Messages.SIINIT
{
  using System.Linq.Expressions;
  using AutoMapper;
  using AutoMapper.Configuration;
  using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

  using UnversionedSIINIT = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;
  using VersionedMessages = Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.SIINIT;

  public static class RemoveConfigDataNotificationMessageMapping
  {
    public static void CreateMap(MapperConfigurationExpression mapperCfg)
    {
      // Each destination member is read through src.RemoveConfigDataNotification, because the
      // wrapper itself holds none of these values.
      mapperCfg.CreateMap<VersionedMessages.RemoveConfigDataNotificationMessage, UnversionedSIINIT.RemoveConfigDataNotification>()
        .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.AcquirerId))
        .ForMember(dst => dst.RemoveConfigData, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.RemoveConfigData))
        .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.TerminalId))
        .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.MessageNumber));
      
      // Ep2Extensions and ParentContainer are ignored and keep their defaults; MapFrom(src => src)
      // hands the entire unversioned notification to the map below.
      mapperCfg.CreateMap<UnversionedSIINIT.RemoveConfigDataNotification, VersionedMessages.RemoveConfigDataNotificationMessage>()
        .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
        .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
        .ForMember(dst => dst.RemoveConfigDataNotification, opt => opt.MapFrom(src => src));

      // Copies the unversioned notification into the nested versioned body by member name, leaving
      // ParentContainer and Ep2Extensions unset.
      mapperCfg.CreateMap<UnversionedSIINIT.RemoveConfigDataNotification, VersionedMessages.RemoveConfigDataNotification>()
        .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
        .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore());
    }
  }
}
