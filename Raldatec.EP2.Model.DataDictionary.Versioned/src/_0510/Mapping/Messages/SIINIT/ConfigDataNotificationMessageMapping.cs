/*
 * Registers AutoMapper maps that convert between the version 5.1.0 ConfigDataNotificationMessage
 * wrapper and the unversioned ConfigDataNotification model, in both directions. On the way in,
 * each destination field is read from the wrapper's nested ConfigDataNotification body, flattening
 * the message into one unversioned object. On the way out, the whole unversioned object becomes
 * the wrapper's body through a third map straight into the versioned ConfigDataNotification type.
 * The versioned and unversioned container types behind the aliases differ, so the container fields
 * rely on maps for those type pairs being registered in the same configuration.
 */
using System;
using System.Linq;
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Ep2Container = Raldatec.EP2.Model.DataDictionary.Versioned.Common.Ep2Container;
using Ep2ExtensionElement = Raldatec.EP2.Model.DataDictionary.Versioned.Common.Ep2ExtensionElement;
using VConfigDataNotificationMessage = Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.SIINIT.ConfigDataNotificationMessage;
using VConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.SIINIT.ConfigDataNotification;
using VAcquirerConfigData = Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container.AcquirerConfigData;
using UAcquirerConfigData = Raldatec.EP2.Model.DataDictionary.Unversioned.Container.AcquirerConfigData;
using VCardProfileTableData = Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container.CardProfileTableData;
using UCardProfileTableData = Raldatec.EP2.Model.DataDictionary.Unversioned.Container.CardProfileTableData;
using VCertificationAuthData = Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container.CertificationAuthData;
using UCertificationAuthData = Raldatec.EP2.Model.DataDictionary.Unversioned.Container.CertificationAuthData;
using VTerminalApplicationConfigData = Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container.TerminalApplicationConfigData;
using UTerminalApplicationConfigData = Raldatec.EP2.Model.DataDictionary.Unversioned.Container.TerminalApplicationConfigData;
using VTerminalApplicationConfigDataECommerce = Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container.TerminalApplicationConfigDataECommerce;
using UTerminalApplicationConfigDataECommerce = Raldatec.EP2.Model.DataDictionary.Unversioned.Container.TerminalApplicationConfigDataECommerce;
using VTerminalContactlessApplicationConfigData = Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container.TerminalContactlessApplicationConfigData;
using UTerminalContactlessApplicationConfigData = Raldatec.EP2.Model.DataDictionary.Unversioned.Container.TerminalContactlessApplicationConfigData;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Messages.SIINIT
{
    // =============================================================
    #region SIINIT.ConfigDataNotificationMessage

    public static class ConfigDataNotificationMessageMapping
    {
        #region CreateMap

        /// <summary>
        /// Call this on the configuration expression before a MapperConfiguration or mapper is
        /// built from it, since AutoMapper compiles the maps at that point. The outgoing map's
        /// MapFrom(src =&gt; src) hands the entire unversioned object to the wrapper's
        /// ConfigDataNotification member, and AutoMapper resolves that member through the
        /// ConfigDataNotification to VConfigDataNotification map registered at the end. Without
        /// that last map, the member would have no map for that type pair. ParentContainer and
        /// Ep2Extensions are ignored in both outgoing maps, so they keep their defaults and
        /// configuration validation does not report them as unmapped. Fields not listed in the last
        /// map are matched by name.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // ConfigDataNotificationMessage - v5.1.0     -   ConfigDataNotification - interface v3.1.1 --> converted into ConfigDataNotification Type
            mapperCfg.CreateMap<VConfigDataNotificationMessage, ConfigDataNotification>()
                .ForMember(dst => dst.AcquirerConfigData, opt => opt.MapFrom(src => src.ConfigDataNotification.AcquirerConfigData))
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ConfigDataNotification.AcquirerId))
                .ForMember(dst => dst.CardProfileTableData, opt => opt.MapFrom(src => src.ConfigDataNotification.CardProfileTableData))
                .ForMember(dst => dst.CertificationAuthData, opt => opt.MapFrom(src => src.ConfigDataNotification.CertificationAuthData))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataNotification.MessageNumber))
                .ForMember(dst => dst.TerminalApplicationConfigData, opt => opt.MapFrom(src => src.ConfigDataNotification.TerminalApplicationConfigData))
                .ForMember(dst => dst.TerminalApplicationConfigDataECommerce, opt => opt.MapFrom(src => src.ConfigDataNotification.TerminalApplicationConfigDataECommerce))
                .ForMember(dst => dst.TerminalContactlessApplicationConfigData, opt => opt.MapFrom(src => src.ConfigDataNotification.TerminalContactlessApplicationConfigData))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ConfigDataNotification.TerminalId))
                ;
            // ConfigDataNotification - interface v3.1.1    -   ConfigDataNotificationMessage - v5.1.0 --> converted from ConfigDataNotification Type
            mapperCfg.CreateMap<ConfigDataNotification, VConfigDataNotificationMessage>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ConfigDataNotification, opt => opt.MapFrom(src => src))
                ;
            // internal mappings                        -   pure internal, cannot be send or received

            // ConfigDataNotification - interface v3.1.1    -   ConfigDataNotification - interface v3.1.1 --> internal mapping
            mapperCfg.CreateMap<ConfigDataNotification, VConfigDataNotification>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                ;
        }

        #endregion
    }

    #endregion
}
