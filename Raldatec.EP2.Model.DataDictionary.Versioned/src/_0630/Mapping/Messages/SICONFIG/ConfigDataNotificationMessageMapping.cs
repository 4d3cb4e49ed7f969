/*
 * Registers AutoMapper maps that convert a 0630 SICONFIG config-data notification between two
 * shapes: the versioned message wrapper, whose fields live in a nested ConfigDataNotification, and
 * the flat unversioned ConfigDataNotification. The first map lifts the five nested fields onto the
 * flat object. The second rebuilds the wrapper by mapping the whole flat source into the nested
 * member, which AutoMapper resolves with the third map. In both write directions the extension and
 * parent-container members are ignored.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Messages.SICONFIG
{
    using AutoMapper.Configuration;
    using Messages = Model.DataDictionary.Versioned._0630.Messages;
    using Unversioned = Model.DataDictionary.Unversioned;

    public static class ConfigDataNotificationMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Messages.SICONFIG.ConfigDataNotificationMessage, Unversioned.Messages.SICONFIG.ConfigDataNotification>()
                .ForMember(dst => dst.SCId,
                    opt => opt.MapFrom(src => src.ConfigDataNotification.SCId))
                .ForMember(dst => dst.MessageNumber,
                    opt => opt.MapFrom(src => src.ConfigDataNotification.MessageNumber))
                .ForMember(dst => dst.TerminalConfigData,
                    opt => opt.MapFrom(src => src.ConfigDataNotification.TerminalConfigData))
                .ForMember(dst => dst.AcquirerInitServerData,
                    opt => opt.MapFrom(src => src.ConfigDataNotification.AcquirerInitServerData))
                .ForMember(dst => dst.TerminalId,
                    opt => opt.MapFrom(src => src.ConfigDataNotification.TerminalId));

            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.ConfigDataNotification,
                    Messages.SICONFIG.ConfigDataNotificationMessage>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dest => dest.ConfigDataNotification, opt => opt.MapFrom(src => src));

            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.ConfigDataNotification, Messages.SICONFIG.ConfigDataNotification>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
