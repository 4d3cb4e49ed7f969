/*
 * Registers a one-way AutoMapper map from the 0610 versioned ErrorNotificationMessage wrapper to
 * the unversioned ErrorNotification. Each destination field is read from the nested
 * src.ErrorNotification object, which flattens the wrapper into one level.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0610.Messages;
using ErrorNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.ErrorNotification;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Messages
{
    public static class ErrorNotificationMessageMapping
    {
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
        {
            // ErrorCode is cast to the common ErrorCode enum. MessageNumber is ignored, so it
            // keeps the destination's default. No reverse map is registered.
            mapperCfg.CreateMap<ErrorNotificationMessage, ErrorNotification>()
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
