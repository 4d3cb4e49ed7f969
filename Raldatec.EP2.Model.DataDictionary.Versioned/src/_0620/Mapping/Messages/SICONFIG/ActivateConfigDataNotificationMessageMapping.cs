/*
 * Registers the AutoMapper maps for the configuration activation notification in both directions.
 * A versioned notification message is flattened into the unversioned notification, and an
 * unversioned notification is wrapped into a versioned message whose nested notification is built
 * by a third map. All three must be registered on the same configuration for the round trip to
 * work.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using A_SICONFIG = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Messages.SICONFIG
{
    /// <summary>
    /// AutoMapper-Konvertierungsdefinitionen.
    /// </summary>
    public static class ActivateConfigDataNotificationMessageMapping
    {
        /// <summary>
        /// Erzeugung der AutoMapper-Konvertierungsdefinitionen.
        /// </summary>
        /// <param name="mapperCfg">Konfigurationsinstanz.</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // The identifier, terminal and message number come from the nested notification, not
            // from the wrapper itself; a null nested notification yields default values here.
            mapperCfg
                .CreateMap<ActivateConfigDataNotificationMessage, A_SICONFIG.ActivateConfigDataNotification>()
                .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.ActivateConfigDataNotification.SCId))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ActivateConfigDataNotification.TerminalId))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ActivateConfigDataNotification.MessageNumber));

            // Ignoring ParentContainer and Ep2Extensions keeps configuration validation from
            // reporting them as unmapped; they are left at their defaults.
            mapperCfg
                .CreateMap<A_SICONFIG.ActivateConfigDataNotification, ActivateConfigDataNotificationMessage>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dest => dest.ActivateConfigDataNotification, opt => opt.MapFrom(src => src));

            // Supplies the conversion that the nested ActivateConfigDataNotification member above
            // relies on; without it that member cannot be mapped.
            mapperCfg
                .CreateMap<A_SICONFIG.ActivateConfigDataNotification, ActivateConfigDataNotification>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
