/*
 * Maps the 0531 ErrorNotificationMessage, which wraps its fields in a nested ErrorNotification
 * element, onto the flat unversioned ErrorNotification. The map is registered one way only:
 * versioned to unversioned.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages;
using ErrorNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.ErrorNotification;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages;
using Raldatec.EP2.Common.Types;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages
{
    public static class ErrorNotificationMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Each identifier is lifted out of the nested element. ErrorCode is cast to the
            // ErrorCode enum, and MessageNumber is ignored, so AutoMapper neither fills it nor
            // reports it as an unmapped member.
            mapperCfg.CreateMap<ErrorNotificationMessage, ErrorNotification>()
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ErrorNotification.AcquirerId))
                .ForMember(dst => dst.ErrorCode, opt => opt.MapFrom(src => (ErrorCode)src.ErrorNotification.ErrorCode))
                .ForMember(dst => dst.MerchantId, opt => opt.MapFrom(src => src.ErrorNotification.MerchantId))
                .ForMember(dst => dst.PmsId, opt => opt.MapFrom(src => src.ErrorNotification.PmsId))
                .ForMember(dst => dst.PosId, opt => opt.MapFrom(src => src.ErrorNotification.PosId))
                .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.ErrorNotification.SCId))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ErrorNotification.TerminalId))
                .ForMember(dst => dst.MessageNumber, opt => opt.Ignore());
        }
    }
}
