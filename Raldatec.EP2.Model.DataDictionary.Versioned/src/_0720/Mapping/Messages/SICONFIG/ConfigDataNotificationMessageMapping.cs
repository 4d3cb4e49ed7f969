using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.SICONFIG;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Messages.SICONFIG
{
    /// <summary>
    /// Static class that contains methods for mapping between ConfigDataNotificationMessage and its business model counter part
    /// </summary>
    public static class ConfigDataNotificationMessageMapping
    {
        /// <summary>
        /// Creates the mapping rules between ConfigDataNotificationMessage and business model
        /// </summary>
        /// <param name="mapperCfg">Mapper configuration</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // versioned to unversioned
            // use to create model object from received message
            mapperCfg.CreateMap<ConfigDataNotificationMessage, Unversioned.Messages.SICONFIG.ConfigDataNotification>()
                .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.ConfigDataNotification.SCId))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataNotification.MessageNumber))
                .ForMember(dst => dst.TerminalConfigData, opt => opt.MapFrom(src => src.ConfigDataNotification.TerminalConfigData))
                .ForMember(dst => dst.AcquirerInitServerData, opt => opt.MapFrom(src => src.ConfigDataNotification.AcquirerInitServerData))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ConfigDataNotification.TerminalId));


            // unversioned to versioned
            // use to create message that is to be sent
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.ConfigDataNotification, ConfigDataNotificationMessage>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dest => dest.ConfigDataNotification, opt => opt.MapFrom(src => src));

            // Inner map used by the MapFrom(src => src) above to fill the nested
            // ConfigDataNotification of the outgoing message, matching members by name; without
            // it, mapping an outgoing message throws. TerminalConfigData and
            // AcquirerInitServerData have types of their own, so they rely on their own maps being
            // registered in the same configuration. Only the parent link and extensions are
            // ignored, so a newly added unmatched member fails validation, if validation is run.
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.ConfigDataNotification, ConfigDataNotification>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
