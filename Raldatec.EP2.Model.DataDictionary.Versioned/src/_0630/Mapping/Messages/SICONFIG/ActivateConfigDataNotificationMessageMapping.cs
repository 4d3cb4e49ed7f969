/*
 * Registers AutoMapper maps that convert the unversioned ActivateConfigDataNotification to and
 * from its 0630 versioned form. Toward the unversioned model, three fields are copied out of the
 * message wrapper's inner ActivateConfigDataNotification. Toward 0630, the unversioned object
 * fills that inner part, through the third map. All three maps go into the one configuration
 * passed in.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Versioned0630 = Raldatec.EP2.Model.DataDictionary.Versioned._0630;
using Unversioned = Raldatec.EP2.Model.DataDictionary.Unversioned;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Messages.SICONFIG
{
  public static class ActivateConfigDataNotificationMessageMapping
  {
    public static void CreateMap(MapperConfigurationExpression mapperCfg)
    {
      // Only SCId, TerminalId and MessageNumber are taken from the inner part; wrapper-level
      // members are not carried over.
      mapperCfg.CreateMap<Versioned0630.Messages.SICONFIG.ActivateConfigDataNotificationMessage,
      Unversioned.Messages.SICONFIG.ActivateConfigDataNotification>()
        .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.ActivateConfigDataNotification.SCId))
        .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ActivateConfigDataNotification.TerminalId))
        .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ActivateConfigDataNotification.MessageNumber));

      // The unversioned model has no Ep2Extensions or ParentContainer, so both are left unset on
      // the rebuilt wrapper.
      mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.ActivateConfigDataNotification,
        Versioned0630.Messages.SICONFIG.ActivateConfigDataNotificationMessage>()
        .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
        .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
        .ForMember(dest => dest.ActivateConfigDataNotification, opt => opt.MapFrom(src => src));


      // Serves the inner-part mapping above; its remaining members are matched by name.
      mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.ActivateConfigDataNotification, Versioned0630.Messages.SICONFIG.ActivateConfigDataNotification>()
        .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
        .ForMember(dest => dest.ParentContainer, opt => opt.Ignore());
    }
  }
}
