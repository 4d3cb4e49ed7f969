/*
 * Registers an AutoMapper map that turns the versioned 0630 ErrorNotificationMessage wrapper into
 * the unversioned ErrorNotification, reading every value from the wrapper's nested
 * ErrorNotification element. Only this one direction is registered, into the configuration
 * expression the caller passes in before the mapper is built.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages;
using Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Messages
{
    /// <summary>
    /// Mapping class for type ErrorNotificationMessage
    /// </summary>
    public static class ErrorNotificationMessageMapping
    {
        /// <summary>
        /// Configures the CreateMap mapping
        /// </summary>
        /// <param name="mapperCfg"></param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Each field is read from the nested element instead of being matched by name on the
            // wrapper. ErrorCode is cast to the common ErrorCode enum, which keeps the same
            // numeric value. MessageNumber is ignored, so the destination keeps its default.
            mapperCfg.CreateMap<ErrorNotificationMessage, Unversioned.Messages.ErrorNotification>()
                .ForMember(dst => dst.AcquirerId, opt => { opt.MapFrom(src => src.ErrorNotification.AcquirerId); })
                .ForMember(dst => dst.ErrorCode, opt => { opt.MapFrom(src => (Raldatec.EP2.Common.Types.ErrorCode)src.ErrorNotification.ErrorCode); })

                .ForMember(dst => dst.MerchantId, opt => { opt.MapFrom(src => src.ErrorNotification.MerchantId); })

                .ForMember(dst => dst.PmsId, opt => { opt.MapFrom(src => src.ErrorNotification.PmsId); })

                .ForMember(dst => dst.PosId, opt => { opt.MapFrom(src => src.ErrorNotification.PosId); })

                .ForMember(dst => dst.SCId, opt => { opt.MapFrom(src => src.ErrorNotification.SCId); })

                .ForMember(dst => dst.TerminalId, opt => { opt.MapFrom(src => src.ErrorNotification.TerminalId); })

                .ForMember(dst => dst.MessageNumber, opt => { opt.Ignore(); })
               ;
        }
    }
}
