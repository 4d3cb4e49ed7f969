/*
 * Registers AutoMapper maps between the versioned configuration-data notification, whose content
 * sits in a nested ConfigDataNotification, and the flat unversioned ConfigDataNotification. The
 * first map lifts five fields out of the nested object. The second wraps a flat notification by
 * handing it whole to the inner member, which is built by the third map, so all three are
 * registered together.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Unver = Raldatec.EP2.Model.DataDictionary.Unversioned;
using Ver = Raldatec.EP2.Model.DataDictionary.Versioned._0700;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Messages.SICONFIG
{
    public static class ConfigDataNotificationMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Ver.Messages.SICONFIG.ConfigDataNotificationMessage, Unver.Messages.SICONFIG.ConfigDataNotification>()
                .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.ConfigDataNotification.SCId))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataNotification.MessageNumber))
                .ForMember(dst => dst.TerminalConfigData, opt => opt.MapFrom(src => src.ConfigDataNotification.TerminalConfigData))
                .ForMember(dst => dst.AcquirerInitServerData, opt => opt.MapFrom(src => src.ConfigDataNotification.AcquirerInitServerData))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ConfigDataNotification.TerminalId));

            // Ep2Extensions and ParentContainer have no source counterpart, so ignoring them
            // leaves them unset and keeps them out of the unmapped-member check when the
            // configuration is validated.
            mapperCfg.CreateMap<Unver.Messages.SICONFIG.ConfigDataNotification, Ver.Messages.SICONFIG.ConfigDataNotificationMessage>()
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.ConfigDataNotification, opt => opt.MapFrom(src => src));

            // This inner-object map is the one the wrapping map above relies on; its own extension
            // and container members stay unset as well.
            mapperCfg.CreateMap<Unver.Messages.SICONFIG.ConfigDataNotification, Ver.Messages.SICONFIG.ConfigDataNotification>()
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore());
        }
    }
}
