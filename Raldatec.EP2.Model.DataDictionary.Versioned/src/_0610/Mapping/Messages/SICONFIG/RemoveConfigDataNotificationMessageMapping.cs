/*
 * Registers three AutoMapper maps that convert a remove-config-data notification between its 0610
 * wire form and the version-independent model. Reading unwraps the 0610 message: the
 * RemoveConfigData payload and the three ids come from its nested RemoveConfigDataNotification.
 * Writing creates the wrapper and maps the same unversioned object into that nested notification
 * through the third map. These maps take effect only once CreateMap runs on the configuration
 * before the mapper is built.
 */
using AutoMapper;
using AutoMapper.Configuration;

using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Ep2Container = Raldatec.EP2.Model.DataDictionary.Versioned.Common.Ep2Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Messages.SICONFIG
{
  public static class RemoveConfigDataNotificationMessageMapping
  {
    public static void CreateMap(MapperConfigurationExpression mapperCfg)
    {
      // All four mapped members sit one level down in the wrapper, so each MapFrom goes through
      // RemoveConfigDataNotification.
      mapperCfg.CreateMap<_0610.Messages.SICONFIG.RemoveConfigDataNotificationMessage, Unversioned.Messages.SICONFIG.RemoveConfigDataNotification>()
        .ForMember(dst => dst.RemoveConfigData,
          opt =>
          {
            opt.MapFrom(src => src.RemoveConfigDataNotification.RemoveConfigData);
          })
        .ForMember(dest => dest.SCId,
          opt =>
          {
            opt.MapFrom(src => src.RemoveConfigDataNotification.SCId);
          })
        .ForMember(dest => dest.TerminalId,
          opt =>
          {
            opt.MapFrom(src => src.RemoveConfigDataNotification.TerminalId);
          })
        .ForMember(dest => dest.MessageNumber,
          opt =>
          {
            opt.MapFrom(src => src.RemoveConfigDataNotification.MessageNumber);
          });

      // The parent link and extensions are not part of the unversioned model, so they are ignored
      // and left at their defaults.
      mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.RemoveConfigDataNotification, _0610.Messages.SICONFIG.RemoveConfigDataNotificationMessage>()
        .ForMember(dest => dest.ParentContainer,
          opt =>
          {
            opt.Ignore();
          })
        .ForMember(dest => dest.Ep2Extensions,
          opt =>
          {
            opt.Ignore();
          })
        .ForMember(dest => dest.RemoveConfigDataNotification,
          opt =>
          {
            // Handing over the whole source means the nested notification is built by the next
            // map, not field by field here.
            opt.MapFrom(src => src);
          });

      // This map pairs the unversioned notification with the nested 0610 notification; without it,
      // the nested member above could not be mapped.
      mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.RemoveConfigDataNotification, _0610.Messages.SICONFIG.RemoveConfigDataNotification>()
        .ForMember(dest => dest.ParentContainer,
          opt =>
          {
            opt.Ignore();
          })
        .ForMember(dest => dest.Ep2Extensions,
          opt =>
          {
            opt.Ignore();
          });
    }
  }
}
