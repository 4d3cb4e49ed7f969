/*
 * Registers a one-way map from the versioned 0520 ErrorNotificationMessage wrapper to the flat
 * unversioned ErrorNotification, lifting each identifier out of the wrapper's nested
 * ErrorNotification element.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using AutoMapper;
using AutoMapper.Configuration;
using UModel = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Messages
{
    public static class ErrorNotificationMessageMapping
    {
        /// <summary>
        /// Called from MappingConfigurator.CreateMaps. Only the versioned-to-unversioned direction
        /// is registered here.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // ErrorCode is cast to the common ErrorCode enum, so any value passes, even one with
            // no named member. MessageNumber is ignored, so this map never sets it and
            // configuration validation does not report it as unmapped.
            mapperCfg.CreateMap<ErrorNotificationMessage, UModel.ErrorNotification>()

                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ErrorNotification.AcquirerId))
                .ForMember(dst => dst.ErrorCode, opt => opt.MapFrom(src => (global::Raldatec.EP2.Common.Types.ErrorCode)src.ErrorNotification.ErrorCode))
                .ForMember(dst => dst.MerchantId, opt => opt.MapFrom(src => src.ErrorNotification.MerchantId))
                .ForMember(dst => dst.PmsId, opt => opt.MapFrom(src => src.ErrorNotification.PmsId))
                .ForMember(dst => dst.PosId, opt => opt.MapFrom(src => src.ErrorNotification.PosId))
                .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.ErrorNotification.SCId))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ErrorNotification.TerminalId))
                .ForMember(dst => dst.MessageNumber, opt => opt.Ignore());
        }
    }
}
