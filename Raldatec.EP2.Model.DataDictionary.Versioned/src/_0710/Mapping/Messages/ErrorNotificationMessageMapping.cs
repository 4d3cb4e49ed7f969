/*
 * Registers with AutoMapper a one-way conversion from the versioned 0710 error notification
 * message, which keeps its data in a nested ErrorNotification object, to the flat unversioned
 * ErrorNotification. CreateMap must be called on the configuration before a mapper is built from
 * it. No map from the unversioned type back to the versioned message is set up here, so that
 * direction is not configured by this method.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Messages
{
    using System.ComponentModel.DataAnnotations;
    using System.Diagnostics.CodeAnalysis;
    using AutoMapper;
    using AutoMapper.Configuration;

    using DD = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages;
    using DV = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages;

    /// <summary>
    /// ErrorNotificationMessage Mapping
    /// </summary>
    public static class ErrorNotificationMessageMapping
    {
        /// <summary>
        /// Creates the map.
        /// </summary>
        /// <param name="mapperCfg">The mapper configuration.</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "")]
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Each identifier is read from src.ErrorNotification into the destination property of
            // the same name, flattening the nested object. ErrorCode is explicitly cast to the
            // common ErrorCode type. MessageNumber is ignored, so this map leaves it unset.
            mapperCfg.CreateMap<DV.ErrorNotificationMessage, DD.ErrorNotification>()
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
