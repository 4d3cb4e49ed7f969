/*
 * Registers AutoMapper maps that convert between the versioned 0710 COI message, a wrapper around
 * an inner ConfigDataNotification element, and the unversioned COI ConfigDataNotification model.
 * The forward map flattens the inner element's fields onto the unversioned object. The reverse
 * direction takes two maps: the outer map hands the whole unversioned object to its
 * ConfigDataNotification member, and the third map builds that inner element. The caller supplies
 * the configuration expression and must invoke CreateMap before a mapper is built from it.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using messageCOI = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI;
using commonDataElements = Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using containerUnversioned = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using container = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container;
using common = Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using messageCOIData = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.COI;


namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Messages.COI
{
    /// <summary>
    /// Mappings for class ConfigDataNotificationMessage
    /// </summary>
    public static class ConfigDataNotificationMessageMapping
    {
        /// <summary>
        /// Create mappings for ConfigDataNotificationMessage
        /// </summary>
        /// <param name="mapperCfg"></param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Versioned to unversioned: each listed member is read through the inner element.
            // DataProcessingCommand is stored there as a nullable short and becomes the shared
            // enum through the converter. TerminalConfigData is renamed to Terminal.
            mapperCfg.CreateMap<messageCOIData.ConfigDataNotificationMessage, messageCOI.ConfigDataNotification>()
                .ForMember(dst => dst.AdminData, opt => opt.MapFrom(src => src.ConfigDataNotification.AdminData))
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ConfigDataNotification.AcquirerId))
                .ForMember(dst => dst.DataProcessingCommand, opt => opt.MapFrom(src => new NullableShortToEnumConverter<commonDataElements.DataProcessingCommand>().Convert(src.ConfigDataNotification.DataProcessingCommand)))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataNotification.MessageNumber))
                .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.ConfigDataNotification.SCId))
                .ForMember(dst => dst.Terminal, opt => opt.MapFrom(src => src.ConfigDataNotification.TerminalConfigData))
            ;

            // Unversioned to versioned outer message: mapping src onto ConfigDataNotification uses
            // the map below. ParentContainer and Ep2Extensions are left unset.
            mapperCfg.CreateMap<messageCOI.ConfigDataNotification, messageCOIData.ConfigDataNotificationMessage>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ConfigDataNotification, opt => opt.MapFrom(src => src))
            ;

            // Builds the inner element and renames Terminal back to TerminalConfigData. Its
            // container links stay unset, as in the outer map.
            mapperCfg.CreateMap<messageCOI.ConfigDataNotification, messageCOIData.ConfigDataNotification>()
                .ForMember(dst => dst.TerminalConfigData, opt => opt.MapFrom(src => src.Terminal))
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
            ;
        }
    }
}
