/*
 * Registers AutoMapper maps in both directions between the 0630-versioned config data notification
 * message and the unversioned ConfigDataNotification. Reading a message lifts each field out of
 * its nested ConfigDataNotification element. Writing one builds that nested element from the whole
 * unversioned object, using the third map. Call this on the configuration before the mapper is
 * built.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages.COI;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Messages.COI
{
    public static class ConfigDataNotificationMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // DataProcessingCommand is held as a nullable short on the versioned side and becomes
            // the DataProcessingCommand enum through NullableShortToEnumConverter.
            mapperCfg
                .CreateMap<ConfigDataNotificationMessage, Unversioned.Messages.COI.ConfigDataNotification>()
                .ForMember(dst => dst.AdminData, opt => opt.MapFrom(src => src.ConfigDataNotification.AdminData))
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ConfigDataNotification.AcquirerId))
                .ForMember(dst => dst.DataProcessingCommand, opt => opt.MapFrom(src => new NullableShortToEnumConverter<DataProcessingCommand>().Convert(src.ConfigDataNotification.DataProcessingCommand)))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataNotification.MessageNumber))
                .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.ConfigDataNotification.SCId))
                .ForMember(dst => dst.Terminal, opt => opt.MapFrom(src => src.ConfigDataNotification.TerminalConfigData));

            // The source object itself fills the nested element, so this map depends on the map
            // below being registered too. ParentContainer and Ep2Extensions stay unset.
            mapperCfg
                .CreateMap<Unversioned.Messages.COI.ConfigDataNotification, ConfigDataNotificationMessage>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ConfigDataNotification, opt => opt.MapFrom(src => src));

            // Terminal is renamed to TerminalConfigData here. Other members match by name.
            mapperCfg
                .CreateMap<Unversioned.Messages.COI.ConfigDataNotification, ConfigDataNotification>()
                .ForMember(dst => dst.TerminalConfigData, opt => opt.MapFrom(src => src.Terminal))
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
