/*
 * Registers AutoMapper type maps that convert the SICONFIG config-data notification between its
 * versioned wrapper, which holds the payload in an inner ConfigDataNotification object, and the
 * flat unversioned form. The versioned-to-unversioned map lifts the five payload fields, including
 * the TerminalConfigData and AcquirerInitServerData objects, out of the inner object. The
 * unversioned-to-versioned map wraps the flat object and relies on the second unversioned map to
 * build the inner one.
 */
using AutoMapper;
using AutoMapper.Configuration;

using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

using UnversionedMsgSICONFIG = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Messages.SICONFIG
{
    public static class ConfigDataNotificationMessageMapping
    {
        /// <summary>
        /// Add mappings between Ep2Messsages with version included and without version (Unversioned) in mapper configuration
        /// </summary>
        /// <param name="mapperCfg"></param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            #region Versioned -> Unversioned


            // MapFrom only chooses the source value. AutoMapper still converts each value to the
            // type of the destination member.
            mapperCfg.CreateMap<ConfigDataNotificationMessage, UnversionedMsgSICONFIG.ConfigDataNotification>()
                .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.ConfigDataNotification.SCId))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataNotification.MessageNumber))
                .ForMember(dst => dst.TerminalConfigData, opt => opt.MapFrom(src => src.ConfigDataNotification.TerminalConfigData))
                .ForMember(dst => dst.AcquirerInitServerData, opt => opt.MapFrom(src => src.ConfigDataNotification.AcquirerInitServerData))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ConfigDataNotification.TerminalId));
            ;
            #endregion

            #region Unversioned -> Versioned

            // Passing the whole source as ConfigDataNotification hands it to the map below. The
            // members that exist only on the wrapper are ignored and keep their defaults.
            mapperCfg.CreateMap<UnversionedMsgSICONFIG.ConfigDataNotification, ConfigDataNotificationMessage>()
                 .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                 .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                 .ForMember(dest => dest.ConfigDataNotification, opt => opt.MapFrom(src => src))
                ;

            // This map builds the inner payload. Members not ignored here are matched by name from
            // the flat notification.
            mapperCfg.CreateMap<UnversionedMsgSICONFIG.ConfigDataNotification, ConfigDataNotification>()
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                ;

            #endregion
        }
    }
}
