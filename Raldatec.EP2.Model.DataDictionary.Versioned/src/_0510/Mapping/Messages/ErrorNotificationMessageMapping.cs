/*
 * Flattens a version 0510 error notification message, whose fields sit in a nested
 * ErrorNotification element, into the flat unversioned ErrorNotification. Each identifier is
 * copied from the nested element, the numeric error code is cast to the common ErrorCode enum, and
 * the message number is left out.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Messages
{
    public static class ErrorNotificationMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<_0510.Messages.ErrorNotificationMessage, Unversioned.Messages.ErrorNotification>()
                .ForMember(dst => dst.AcquirerId,
                    opt => opt.MapFrom(src => src.ErrorNotification.AcquirerId))
                .ForMember(dst => dst.ErrorCode,
                    opt => opt.MapFrom(src => (Raldatec.EP2.Common.Types.ErrorCode)src.ErrorNotification.ErrorCode))
                .ForMember(d => d.MerchantId,
                    opt => opt.MapFrom(src => src.ErrorNotification.MerchantId))
                .ForMember(dst => dst.PmsId,
                    opt => opt.MapFrom(src => src.ErrorNotification.PmsId))
                .ForMember(dst => dst.PosId,
                    opt => opt.MapFrom(src => src.ErrorNotification.PosId))
                .ForMember(dst => dst.SCId,
                    opt => opt.MapFrom(src => src.ErrorNotification.SCId))
                .ForMember(dst => dst.TerminalId,
                    opt => opt.MapFrom(src => src.ErrorNotification.TerminalId))
                .ForMember(dst => dst.MessageNumber, opt => opt.Ignore());
        }
    }
}
