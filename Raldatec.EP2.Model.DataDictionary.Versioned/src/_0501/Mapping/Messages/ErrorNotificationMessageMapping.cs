/*
 * Flattens the 0501 error notification message into the version-independent ErrorNotification by
 * lifting each field out of the nested ErrorNotification element.
 */
using AutoMapper;
using AutoMapper.Configuration;
using System.Linq.Expressions;
using Model = Raldatec.EP2.Model;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Messages
{
  public static class ErrorNotificationMessageMapping
  {
    public static void CreateMap(MapperConfigurationExpression mapperCfg)
    {
      // ErrorCode is cast straight to the common enum, so a code with no named member still maps
      // as that number. MessageNumber is ignored, so this map never fills it and validation does
      // not report it as unmapped.
      mapperCfg.CreateMap<_0501.Messages.ErrorNotificationMessage, Unversioned.Messages.ErrorNotification>()
        .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ErrorNotification.AcquirerId))
        .ForMember(dst => dst.ErrorCode, opt => opt.MapFrom(src => (Raldatec.EP2.Common.Types.ErrorCode)src.ErrorNotification.ErrorCode))
        .ForMember(dst => dst.MerchantId, opt => opt.MapFrom(src => src.ErrorNotification.MerchantId))
        .ForMember(dst => dst.PmsId, opt => opt.MapFrom(src => src.ErrorNotification.PmsId))
        .ForMember(dst => dst.PosId, opt => opt.MapFrom(src => src.ErrorNotification.PosId))
        .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.ErrorNotification.SCId))
        .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ErrorNotification.TerminalId))
        .ForMember(dst => dst.MessageNumber, opt => opt.Ignore());
    }
  }
}
