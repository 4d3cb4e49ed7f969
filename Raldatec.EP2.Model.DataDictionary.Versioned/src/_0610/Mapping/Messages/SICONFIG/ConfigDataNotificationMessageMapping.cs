namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Messages.SICONFIG
{
    /// <summary>
    /// Provides the mappings between the versioned and the unversioned config data notification message.
    /// </summary>
    public static class ConfigDataNotificationMessageMapping
    {
        /// <summary> Creates the mapping. </summary>
        /// <param name="mapperCfg">The mapper CFG.</param>
        public static void CreateMap(global::AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
        {
            //versioned -> unversioned
            mapperCfg.CreateMap<_0610.Messages.SICONFIG.ConfigDataNotificationMessage, Model.DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataNotification>()
                .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.ConfigDataNotification.SCId))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataNotification.MessageNumber))
                .ForMember(dst => dst.TerminalConfigData, opt => opt.MapFrom(src => src.ConfigDataNotification.TerminalConfigData))
                .ForMember(dst => dst.AcquirerInitServerData, opt => opt.MapFrom(src => src.ConfigDataNotification.AcquirerInitServerData))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ConfigDataNotification.TerminalId));

            //unversioned -> versioned
            mapperCfg.CreateMap<Model.DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataNotification, _0610.Messages.SICONFIG.ConfigDataNotificationMessage>()
            .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
            .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
            .ForMember(dest => dest.ConfigDataNotification, opt => opt.MapFrom(src => src));

            //now do the versioned to inner versioned layers mapping in ep2 way :-/

            mapperCfg.CreateMap<Model.DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataNotification, _0610.Messages.SICONFIG.ConfigDataNotification>()
            .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
            .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
