/*
 * Registers a one-way AutoMapper map from the versioned 0720 ErrorNotificationMessage wrapper to
 * the unversioned ErrorNotification. It flattens the fields of the wrapped ErrorNotification child
 * onto the flat target. The caller passes in a shared MapperConfigurationExpression, and this must
 * run before a mapper is built from it.
 */
using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages;
using AutoMapper;
using AutoMapper.Configuration;
using ErrorNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.ErrorNotification;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Messages
{
    public static class ErrorNotificationMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // The explicit cast turns the source error code into the ErrorCode enum without
            // checking that it is a defined member, so unknown codes pass through as undefined
            // values. MessageNumber is ignored, which leaves it at the destination's existing
            // value and keeps configuration validation from reporting it as unmapped.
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
