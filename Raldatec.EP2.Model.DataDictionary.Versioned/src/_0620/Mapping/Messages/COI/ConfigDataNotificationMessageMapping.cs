/*
 * Registers AutoMapper maps between the 0620 versioned config data notification message and the
 * unversioned config data notification, in both directions. Reading flattens the message's nested
 * ConfigDataNotification body into the unversioned object. Writing wraps the unversioned object
 * back into that body through the third map.
 */
using AutoMapper;
using AutoMapper.Configuration;

using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI;
using Raldatec.EP2.Model.DataDictionary.Versioned;
using Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.COI;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Messages.COI
{
    ///<summary>
	///ConfigDataNotificationMapping
	///</summary>
    public static class ConfigDataNotificationMessageMapping
    {
        /// <summary>
        /// Adds all three maps to the given configuration, which must happen before the mapper is
        /// built from it.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Every member is read from the nested body. DataProcessingCommand arrives as a
            // nullable short and is turned into the unversioned enum by the converter.
            // TerminalConfigData is renamed to Terminal.
            mapperCfg.CreateMap<ConfigDataNotificationMessage, Unversioned.Messages.COI.ConfigDataNotification>()
                .ForMember(dst => dst.AdminData, opt => opt.MapFrom(src => src.ConfigDataNotification.AdminData))
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ConfigDataNotification.AcquirerId))
                .ForMember(dst => dst.DataProcessingCommand, opt => opt.MapFrom(src => new NullableShortToEnumConverter<Unversioned.DataElements.DataProcessingCommand>().Convert(src.ConfigDataNotification.DataProcessingCommand)))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataNotification.MessageNumber))
                .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.ConfigDataNotification.SCId))
                .ForMember(dst => dst.Terminal, opt => opt.MapFrom(src => src.ConfigDataNotification.TerminalConfigData));

            // The body is filled from the whole source object through the next map. Container link
            // and extensions are ignored, so they stay unset.
            mapperCfg.CreateMap<Unversioned.Messages.COI.ConfigDataNotification, ConfigDataNotificationMessage>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ConfigDataNotification, opt => opt.MapFrom(src => src));

            // Terminal is renamed back to TerminalConfigData, and the remaining members are
            // matched by name.
            mapperCfg.CreateMap<Unversioned.Messages.COI.ConfigDataNotification, _0620.Messages.COI.ConfigDataNotification>()
                .ForMember(dst => dst.TerminalConfigData, opt => opt.MapFrom(src => src.Terminal))
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
