/*
 * Registers three AutoMapper maps that convert between the unversioned ConfigDataNotification and
 * the versioned 0710 ConfigDataNotificationMessage wrapper. Reading a message takes SCId,
 * MessageNumber, TerminalId, TerminalConfigData and AcquirerInitServerData from the wrapper's
 * inner ConfigDataNotification. Writing one builds that inner object from the whole unversioned
 * object through the third map. These maps leave ParentContainer and Ep2Extensions unset.
 */
using AutoMapper;
using AutoMapper.Configuration;

using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container;
using ConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataNotification;



namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Messages.SICONFIG
{
    /// <summary>
    /// Mapping from and to unversioned messages of SICONFIG
    /// </summary>
    public static class ConfigDataNotificationMessageMapping
    {
        /// <summary>
        /// TerminalConfigData and AcquirerInitServerData are mapped as whole values. If their
        /// versioned and unversioned types differ, the mapper can only convert them when maps for
        /// those types are in this same configuration. The third map must also be present, because
        /// the second map's MapFrom(src =&gt; src) depends on it.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            /*Mapping From versioned to unversioned object */
            mapperCfg.CreateMap<ConfigDataNotificationMessage, ConfigDataNotification>()
			.ForMember(dest => dest.SCId, opt => opt.MapFrom(src => src.ConfigDataNotification.SCId))
			.ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataNotification.MessageNumber))
			.ForMember(dest => dest.TerminalConfigData, opt => opt.MapFrom(src => src.ConfigDataNotification.TerminalConfigData))
			.ForMember(dest => dest.AcquirerInitServerData, opt => opt.MapFrom(src => src.ConfigDataNotification.AcquirerInitServerData))
			.ForMember(dest => dest.TerminalId, opt => opt.MapFrom(src => src.ConfigDataNotification.TerminalId))
			;

            /*Mapping from unversioned to versioned object */
            mapperCfg.CreateMap<ConfigDataNotification, ConfigDataNotificationMessage>()
			.ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
			.ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
			.ForMember(dest => dest.ConfigDataNotification, opt => opt.MapFrom(src => src))
			;

            /*Mapping from unversioned to versioned inner object */
            mapperCfg.CreateMap<ConfigDataNotification, _0710.Messages.SICONFIG.ConfigDataNotification>()
			.ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
			.ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())

			;

        }
    }
}
