/*
 * Registers AutoMapper maps in both directions between the versioned 0730 COI config data
 * notification message and the unversioned ConfigDataNotification model. Inbound, each field is
 * read from the message's inner ConfigDataNotification element and placed flat on the unversioned
 * object. Outbound, the unversioned object is handed whole to the inner element, so the second map
 * depends on the third being registered in the same configuration.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Messages.COI
{
    public static class ConfigDataNotificationMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<DataDictionary.Versioned._0730.Messages.COI.ConfigDataNotificationMessage, DataDictionary.Unversioned.Messages.COI.ConfigDataNotification>()
                .ForMember(dst => dst.AdminData,
                    opt => opt.MapFrom(src => src.ConfigDataNotification.AdminData))
                .ForMember(dst => dst.AcquirerId,
                    opt => opt.MapFrom(src => src.ConfigDataNotification.AcquirerId))
                .ForMember(dst => dst.DataProcessingCommand,
                    opt => opt.MapFrom(src => new NullableShortToEnumConverter<DataProcessingCommand>().Convert(src.ConfigDataNotification.DataProcessingCommand)))
                .ForMember(dst => dst.MessageNumber,
                    opt => opt.MapFrom(src => src.ConfigDataNotification.MessageNumber))
                .ForMember(dst => dst.SCId,
                    opt => opt.MapFrom(src => src.ConfigDataNotification.SCId))
                
                .ForMember(dst => dst.Terminal,
                    opt => opt.MapFrom(src => src.ConfigDataNotification.TerminalConfigData))
                ;
            mapperCfg.CreateMap<DataDictionary.Unversioned.Messages.COI.ConfigDataNotification, DataDictionary.Versioned._0730.Messages.COI.ConfigDataNotificationMessage>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ConfigDataNotification,
                    opt => opt.MapFrom(src => src))
                ;

            mapperCfg.CreateMap<DataDictionary.Unversioned.Messages.COI.ConfigDataNotification, DataDictionary.Versioned._0730.Messages.COI.ConfigDataNotification>()
                .ForMember(dst => dst.TerminalConfigData,
                    opt => opt.MapFrom(src => src.Terminal))
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                ;
        }
    }
}
