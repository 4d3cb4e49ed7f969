/*
 * Registers AutoMapper maps that convert a config data notification between the unversioned model
 * and the 0610 message format, in both directions. Going out, the unversioned notification becomes
 * the inner notification of a 0610 message wrapper. Coming back, the inner notification's fields
 * are lifted into the flat unversioned type. Container and extension members of the 0610 types are
 * never filled.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Versioned._0610.Messages.COI;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Messages.COI {
    public static class ConfigDataNotificationMessageMapping {
        public static void CreateMap(MapperConfigurationExpression mapperCfg) {
            // Mapping the whole source into the nested ConfigDataNotification needs a registered
            // map from the unversioned notification to that member's type, such as the one below.
            mapperCfg.CreateMap<Unversioned.Messages.COI.ConfigDataNotification, ConfigDataNotificationMessage>()
                    .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                    .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                    .ForMember(dst => dst.ConfigDataNotification, opt => opt.MapFrom(src => src));


            // Each field is read through the nested ConfigDataNotification, because the wrapper
            // holds the data one level down.
            mapperCfg.CreateMap<ConfigDataNotificationMessage, Unversioned.Messages.COI.ConfigDataNotification>()
                    .ForMember(dst => dst.AdminData, opt => opt.MapFrom(src => src.ConfigDataNotification.AdminData))
                    .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ConfigDataNotification.AcquirerId))
                    .ForMember(dst => dst.DataProcessingCommand, opt => opt.MapFrom(src => new NullableShortToEnumConverter<Unversioned.DataElements.DataProcessingCommand>().Convert(src.ConfigDataNotification.DataProcessingCommand)))
                    .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataNotification.MessageNumber))
                    .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.ConfigDataNotification.SCId))
                    .ForMember(dst => dst.Terminal, opt => opt.MapFrom(src => src.ConfigDataNotification.TerminalConfigData));

            // Only Terminal is paired by hand, because its name differs; other members are left to
            // match by name.
            mapperCfg.CreateMap<Unversioned.Messages.COI.ConfigDataNotification, Versioned._0610.Messages.COI.ConfigDataNotification>()
                    .ForMember(dst => dst.TerminalConfigData, opt => opt.MapFrom(src => src.Terminal))
                    .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                    .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
