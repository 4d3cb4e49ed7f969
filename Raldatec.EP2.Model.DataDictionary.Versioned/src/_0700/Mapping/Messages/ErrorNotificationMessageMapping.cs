/*
 * Registers a one-way AutoMapper map that flattens the versioned error notification message, whose
 * data sits in a nested ErrorNotification object, into the unversioned ErrorNotification model.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Messages
{
    public static class ErrorNotificationMessageMapping
    {
        public static void CreateMap(global::AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
        {
            // Each identifier is read from the nested object, and ErrorCode is converted by an
            // explicit cast to the common ErrorCode type. MessageNumber is marked ignored, so this
            // map leaves it unset and configuration validation does not report it as unmapped.
            mapperCfg.CreateMap<Model.DataDictionary.Versioned._0700.Messages.ErrorNotificationMessage, Model.DataDictionary.Unversioned.Messages.ErrorNotification>()

                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ErrorNotification.AcquirerId))
                .ForMember(dst => dst.ErrorCode, opt => opt.MapFrom(src => (global::Raldatec.EP2.Common.Types.ErrorCode)src.ErrorNotification.ErrorCode))
                .ForMember(dst => dst.MerchantId, opt => opt.MapFrom(src => src.ErrorNotification.MerchantId))
                .ForMember(dst => dst.PmsId, opt => opt.MapFrom(src => src.ErrorNotification.PmsId))
                .ForMember(dst => dst.PosId, opt => opt.MapFrom(src => src.ErrorNotification.PosId))
                .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.ErrorNotification.SCId))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ErrorNotification.TerminalId))

                .ForMember(dst => dst.MessageNumber, opt => opt.Ignore())
            ;
        }
    }
}
