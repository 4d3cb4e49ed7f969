/*
 * Registers AutoMapper maps between the 0530 versioned ConfigDataNotification message types and
 * the unversioned ConfigDataNotification model, in the same way as the ack mapping. Inbound, five
 * values are read from the wrapper's nested ConfigDataNotification object: SCId, MessageNumber,
 * TerminalConfigData, AcquirerInitServerData and TerminalId. Outbound, the whole unversioned
 * object goes into the wrapper's inner property, and the third map converts it.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Messages.SICONFIG
{
  public static class ConfigDataNotificationMessageMapping
  {
    /// <summary>
    /// Both outbound maps ignore ParentContainer and Ep2Extensions, so those stay unset and
    /// validation does not flag them. TerminalConfigData and AcquirerInitServerData are complex
    /// values. If their source and destination types differ, their own maps must be registered on
    /// this same configuration, or mapping them fails.
    /// </summary>
    public static void CreateMap(MapperConfigurationExpression mapperCfg) 
    {
      // ConfigDataNotificationMessage -> ConfigDataNotification
      mapperCfg.CreateMap<Versioned._0530.Messages.SICONFIG.ConfigDataNotificationMessage, Unversioned.Messages.SICONFIG.ConfigDataNotification>()
        .ForMember(dst => dst.SCId,                   opt => opt.MapFrom(src => src.ConfigDataNotification.SCId))
        .ForMember(dst => dst.MessageNumber,          opt => opt.MapFrom(src => src.ConfigDataNotification.MessageNumber))
        .ForMember(dst => dst.TerminalConfigData,     opt => opt.MapFrom(src => src.ConfigDataNotification.TerminalConfigData))
        .ForMember(dst => dst.AcquirerInitServerData, opt => opt.MapFrom(src => src.ConfigDataNotification.AcquirerInitServerData))
        .ForMember(dst => dst.TerminalId,             opt => opt.MapFrom(src => src.ConfigDataNotification.TerminalId));
      // ConfigDataNotification -> ConfigDataNotificationMessage
      mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.ConfigDataNotification, Versioned._0530.Messages.SICONFIG.ConfigDataNotificationMessage>()
        .ForMember(dest => dest.ParentContainer,        opt => opt.Ignore())
        .ForMember(dest => dest.Ep2Extensions,          opt => opt.Ignore())
        .ForMember(dest => dest.ConfigDataNotification, opt => opt.MapFrom(src => src));
      // ConfigDataNotification -> Versioned.Messages.ConfigDataNotification
      mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.ConfigDataNotification, Versioned._0530.Messages.SICONFIG.ConfigDataNotification>()
        .ForMember(dest => dest.ParentContainer,                opt => opt.Ignore())
        .ForMember(dest => dest.Ep2Extensions,                  opt => opt.Ignore());
    }
  }
}
