/*
 * Registers a one-way AutoMapper map that turns a 0730 error notification message into the
 * unversioned ErrorNotification. Every mapped identifier is read from the ErrorNotification object
 * nested inside the message. Only the 0730-to-unversioned direction is defined.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages;
using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages;
using AutoMapper;
using AutoMapper.Configuration;
using ErrorNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.ErrorNotification;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Messages
{
    public static class ErrorNotificationMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<ErrorNotificationMessage, ErrorNotification>()
                .ForMember(dst => dst.AcquirerId, (opt) => opt.MapFrom(src => src.ErrorNotification.AcquirerId))
                .ForMember(dst => dst.ErrorCode, (opt) => opt.MapFrom(src => (Raldatec.EP2.Common.Types.ErrorCode)src.ErrorNotification.ErrorCode))
                .ForMember(dst => dst.MerchantId, (opt) => opt.MapFrom(src => src.ErrorNotification.MerchantId))
                .ForMember(dst => dst.PmsId, (opt) => opt.MapFrom(src => src.ErrorNotification.PmsId))
                .ForMember(dst => dst.PosId, (opt) => opt.MapFrom(src => src.ErrorNotification.PosId))
                .ForMember(dst => dst.SCId, (opt) => opt.MapFrom(src => src.ErrorNotification.SCId))
                .ForMember(dst => dst.TerminalId, (opt) => opt.MapFrom(src => src.ErrorNotification.TerminalId))
                .ForMember(dst => dst.MessageNumber, (opt) => opt.Ignore())
                ;
        }
    }
}
