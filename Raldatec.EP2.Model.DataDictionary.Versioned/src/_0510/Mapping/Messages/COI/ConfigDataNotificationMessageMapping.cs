/*
 * Registers AutoMapper maps between the 0510 versioned config data notification message and its
 * unversioned form. Reading flattens the message's inner ConfigDataNotification onto the
 * unversioned object. Writing hands the whole unversioned object to the inner member, which the
 * third map fills.
 */
#region usings
using System;

using Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using AutoMapper;
using AutoMapper.Configuration;

#endregion

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Messages.COI
{
  public static class ConfigDataNotificationMessageMapping
  {
    /// <summary>
    /// Adds all three maps to the given configuration; only mappers built from it afterwards use
    /// them.
    /// </summary>
    public static void CreateMap(MapperConfigurationExpression mapperCfg)
    {
      mapperCfg.CreateMap<Versioned._0510.Messages.COI.ConfigDataNotificationMessage, Unversioned.Messages.COI.ConfigDataNotification>()
        .ForMember(dst => dst.AdminData, opt => opt.MapFrom(src => src.ConfigDataNotification.AdminData))
        .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ConfigDataNotification.AcquirerId))
        .ForMember(dst => dst.DataProcessingCommand, opt => opt.MapFrom(src => new NullableShortToEnumConverter<Unversioned.DataElements.DataProcessingCommand>().Convert(src.ConfigDataNotification.DataProcessingCommand)))
        .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataNotification.MessageNumber))
        .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.ConfigDataNotification.SCId))
        .ForMember(dst => dst.Terminal, opt => opt.MapFrom(src => src.ConfigDataNotification.TerminalConfigData));

      // ParentContainer and Ep2Extensions have no unversioned source, so they are ignored and keep
      // their defaults.
      mapperCfg.CreateMap<Unversioned.Messages.COI.ConfigDataNotification, Versioned._0510.Messages.COI.ConfigDataNotificationMessage>()
        .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
        .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
        .ForMember(dst => dst.ConfigDataNotification, opt => opt.MapFrom(src => src));

      // Terminal is renamed to TerminalConfigData; other members are matched by name.
      mapperCfg.CreateMap<Unversioned.Messages.COI.ConfigDataNotification, Versioned._0510.Messages.COI.ConfigDataNotification>()
        .ForMember(dst => dst.TerminalConfigData, opt => opt.MapFrom(src => src.Terminal))
        .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
        .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore());
    }
  }
}
