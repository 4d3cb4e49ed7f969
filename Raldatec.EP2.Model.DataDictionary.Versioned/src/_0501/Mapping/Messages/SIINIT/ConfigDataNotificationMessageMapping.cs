/*
 * Registers AutoMapper maps between the 0501 versioned SIINIT config data notification message and
 * the unversioned ConfigDataNotification, in both directions. The versioned message wraps its
 * fields in a nested ConfigDataNotification, while the unversioned type holds them directly. Going
 * to the unversioned type, the fields are read out of that nested object. Going back, the whole
 * unversioned object is mapped into the nested part.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Messages.SIINIT
{
    public static class ConfigDataNotificationMessageMapping
    {


        #region Configuration

        /// <summary>
        /// Create mapping for objects
        /// </summary>
        /// <param name="mapperCfg">Mapper configuration</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Each destination value is read from the nested ConfigDataNotification of the 0501
            // message. TerminalContactlessApplicationConfigData is ignored, so it keeps its
            // default after this mapping.
            mapperCfg.CreateMap<_0501.Messages.SIINIT.ConfigDataNotificationMessage, Unversioned.Messages.SIINIT.ConfigDataNotification>()
                .ForMember(dst => dst.AcquirerConfigData, opt => opt.MapFrom(src => src.ConfigDataNotification.AcquirerConfigData))
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ConfigDataNotification.AcquirerId))
                .ForMember(dst => dst.CardProfileTableData, opt => opt.MapFrom(src => src.ConfigDataNotification.CardProfileTableData))
                .ForMember(dst => dst.CertificationAuthData, opt => opt.MapFrom(src => src.ConfigDataNotification.CertificationAuthData))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataNotification.MessageNumber))
                .ForMember(dst => dst.TerminalApplicationConfigData, opt => opt.MapFrom(src => src.ConfigDataNotification.TerminalApplicationConfigData))
                .ForMember(dst => dst.TerminalApplicationConfigDataECommerce, opt => opt.MapFrom(src => src.ConfigDataNotification.TerminalApplicationConfigDataECommerce))
                .ForMember(dst => dst.TerminalContactlessApplicationConfigData, opt => opt.Ignore())
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ConfigDataNotification.TerminalId));

            // ParentContainer and Ep2Extensions are left unset. The nested ConfigDataNotification
            // is built by mapping the whole source object, which relies on the next map being
            // registered in the same configuration.
            mapperCfg.CreateMap<Unversioned.Messages.SIINIT.ConfigDataNotification, Versioned._0501.Messages.SIINIT.ConfigDataNotificationMessage>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ConfigDataNotification, opt => opt.MapFrom(src => src));

            // Fields are matched by member name; the same two members stay unset as above.
            mapperCfg.CreateMap<Unversioned.Messages.SIINIT.ConfigDataNotification, Versioned._0501.Messages.SIINIT.ConfigDataNotification>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore());

        }

        #endregion Configuration
    }
}
