using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;

using VersionedLib = Raldatec.EP2.Model.DataDictionary.Versioned._0520;
using VersionedContainer = Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container;
using VersionedMessages = Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.COI;

using UnversionedLib = Raldatec.EP2.Model.DataDictionary.Unversioned;
using UnversionedContainer = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using UnversionedDataElements = Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using UnversionedMessages = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Messages.COI
{
  /// <summary>
  /// Registers the three AutoMapper maps for the 0520 ConfigDataNotification message. The versioned
  /// side wraps the fields in a ConfigDataNotification root node, while the unversioned side holds
  /// them flat.
  /// </summary>
  public static class ConfigDataNotificationMessageMapping
  {
    /// <summary>
    /// The maps take effect only once mapperCfg is used to build a mapper configuration. The
    /// reverse direction needs both the message-level map and the root-node map, because the
    /// message map delegates the whole source object to the root-node map.
    /// </summary>
    public static void CreateMap(MapperConfigurationExpression mapperCfg)
    {
      //VersionedMessages.ConfigDataNotification -> UnversionedMessages.ConfigDataNotification
      // * our current default mapping from most recent Versioned DataStructures to Unversioned DataStructures
      mapperCfg.CreateMap<VersionedMessages.ConfigDataNotificationMessage, UnversionedMessages.ConfigDataNotification>()
        .ForMember(dst => dst.AdminData, opt => opt.MapFrom(src => src.ConfigDataNotification.AdminData))
        .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ConfigDataNotification.AcquirerId))
        .ForMember(dst => dst.DataProcessingCommand, opt => opt.MapFrom(src => new NullableShortToEnumConverter<UnversionedDataElements.DataProcessingCommand>().Convert((short?)src.ConfigDataNotification.DataProcessingCommand)))  //<-- our custom short to enum converter
        .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataNotification.MessageNumber))
        .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.ConfigDataNotification.SCId))
        .ForMember(dst => dst.Terminal, opt => opt.MapFrom(src => src.ConfigDataNotification.TerminalConfigData));
        
      //UnversionedMessages.ConfigDataNotification -> VersionedMessages.ConfigDataNotification
      // * Mapping from our version unaware application/COI/Model lib and DOMs to Versioned object type e.g. for (de)serialization
      mapperCfg.CreateMap<UnversionedMessages.ConfigDataNotification, VersionedMessages.ConfigDataNotificationMessage>()
        .ForMember(dst => dst.ConfigDataNotification, opt => opt.MapFrom(src => src)) //map the root node
        .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
        .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore());

      //UnversionedMessages.ConfigDataNotification -> VersionedMessages.ConfigDataNotification.ConfigDataNotification
      // * Mapping from our version unaware application/COI/Model lib and DOMs to Versioned object type e.g. for (de)serialization
      mapperCfg.CreateMap<UnversionedMessages.ConfigDataNotification, VersionedMessages.ConfigDataNotification>()
        .ForMember(dst => dst.TerminalConfigData, opt => opt.MapFrom(src => src.Terminal))
        .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
        .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore());
    }
  }
}
