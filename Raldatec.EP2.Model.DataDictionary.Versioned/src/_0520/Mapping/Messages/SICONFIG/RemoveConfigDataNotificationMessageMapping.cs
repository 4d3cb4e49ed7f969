/*
 * Registers AutoMapper maps that convert a remove-config-data notification between its unversioned
 * form and the 0520 versioned message, which wraps the payload in a nested
 * RemoveConfigDataNotification object. The versioned-to-unversioned map lifts four members,
 * including the RemoveConfigData content, out of that nested object. The reverse direction builds
 * the nested object from the flat source through a second map. Extensions and parent container are
 * ignored on both versioned targets.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.SICONFIG;


namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Messages.SICONFIG
{
  public static class RemoveConfigDataNotificationMessageMapping
  {
    /// <summary>
    /// Adds three maps to the given configuration and has no other effect, so it must run before
    /// that configuration builds a mapper.
    /// </summary>
    public static void CreateMap(MapperConfigurationExpression mapperCfg)
    {
      // Map versioned to unversioned
      mapperCfg.CreateMap<Versioned._0520.Messages.SICONFIG.RemoveConfigDataNotificationMessage, Unversioned.Messages.SICONFIG.RemoveConfigDataNotification > ()
        .ForMember(dst => dst.RemoveConfigData, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.RemoveConfigData))
        .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.SCId))
        .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.TerminalId))
        .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.MessageNumber));


      // Map unversioned to versioned
      mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.RemoveConfigDataNotification, Versioned._0520.Messages.SICONFIG.RemoveConfigDataNotificationMessage > ()
        .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
        .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
        .ForMember(dest => dest.RemoveConfigDataNotification, opt => opt.MapFrom(src => src));
      // Serves the MapFrom(src => src) above: RemoveConfigData, SCId, TerminalId and MessageNumber
      // copy by matching names, while ParentContainer and Ep2Extensions stay unmapped.
      mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.RemoveConfigDataNotification, Versioned._0520.Messages.SICONFIG.RemoveConfigDataNotification > ()
        .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
        .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore());
    }
  }
}
