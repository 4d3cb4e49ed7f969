/*
 * Registers AutoMapper maps between the versioned COI config data notification message, which
 * nests its fields in an inner ConfigDataNotification, and the flat unversioned
 * ConfigDataNotification. Reading flattens the inner fields onto the flat type, and writing places
 * the whole flat object into the inner part.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using System;
using CONTAINER = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using UNVERSIONED_MESSAGE = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI;
using VERSIONED = Raldatec.EP2.Model.DataDictionary.Versioned._0531;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.COI
{
    public static class ConfigDataNotificationMessageMapping
    {
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
        {
            // DataProcessingCommand goes through a new NullableShortToEnumConverter for each
            // mapped object to become the unversioned enum. Terminal is read from
            // TerminalConfigData.
            mapperCfg.CreateMap<VERSIONED.Messages.COI.ConfigDataNotificationMessage, UNVERSIONED_MESSAGE.ConfigDataNotification>()
                .ForMember(dst => dst.AdminData, opt => opt.MapFrom(src => src.ConfigDataNotification.AdminData))
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ConfigDataNotification.AcquirerId))
                .ForMember(dst => dst.DataProcessingCommand, opt => opt.MapFrom(src => new NullableShortToEnumConverter<DataDictionary.Unversioned.DataElements.DataProcessingCommand>().Convert(src.ConfigDataNotification.DataProcessingCommand)))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataNotification.MessageNumber))
                .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.ConfigDataNotification.SCId))
                .ForMember(dst => dst.Terminal, opt => opt.MapFrom(src => src.ConfigDataNotification.TerminalConfigData));

            // The whole source fills the inner ConfigDataNotification through the next map, so
            // both maps must be registered. ParentContainer and Ep2Extensions are left unset.
            mapperCfg.CreateMap<UNVERSIONED_MESSAGE.ConfigDataNotification, VERSIONED.Messages.COI.ConfigDataNotificationMessage>()
                .ForMember(dst => dst.ConfigDataNotification, opt => opt.MapFrom(src => src))
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore());


            // Only Terminal is renamed to TerminalConfigData; the other members are matched by
            // name.
            mapperCfg.CreateMap<UNVERSIONED_MESSAGE.ConfigDataNotification, VERSIONED.Messages.COI.ConfigDataNotification>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.TerminalConfigData, opt => opt.MapFrom(src => src.Terminal));
        }
    }
}
