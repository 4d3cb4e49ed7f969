/*
 * Registers AutoMapper maps between the versioned 0501 COI config-data notification message, which
 * holds its fields in an inner ConfigDataNotification element, and the flat unversioned
 * ConfigDataNotification. The forward map reads each field from that inner element. The reverse
 * map builds the wrapper by passing the whole flat object through the inner-element map. All three
 * maps go into the configuration expression, so the mapper must be built after this call.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Messages.COI
{
    using System;

    using AutoMapper;
    using AutoMapper.Configuration;

    using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container;
    using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.COI;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;

    using ConfigDataNotificationMessage = Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.COI.ConfigDataNotificationMessage;

    public static class ConfigDataNotificationMessageMapping
    {
        #region Methods

        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Each field comes from the inner element. DataProcessingCommand is converted from its
            // nullable short form to the unversioned enum, and Terminal is filled from
            // TerminalConfigData.
            mapperCfg.CreateMap<ConfigDataNotificationMessage, DataDictionary.Unversioned.Messages.COI.ConfigDataNotification>()
                .ForMember(dst => dst.AdminData, opt => opt.MapFrom(src => src.ConfigDataNotification.AdminData))
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ConfigDataNotification.AcquirerId))
                .ForMember(dst => dst.DataProcessingCommand, opt => opt.MapFrom(src => new NullableShortToEnumConverter<DataDictionary.Unversioned.DataElements.DataProcessingCommand>().Convert(src.ConfigDataNotification.DataProcessingCommand)))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataNotification.MessageNumber))
                .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.ConfigDataNotification.SCId))
                .ForMember(dst => dst.Terminal, opt => opt.MapFrom(src => src.ConfigDataNotification.TerminalConfigData));

            // MapFrom(src => src) hands the whole flat object to the inner-element map registered
            // next. ParentContainer and Ep2Extensions are ignored, so they keep their defaults.
            mapperCfg.CreateMap<DataDictionary.Unversioned.Messages.COI.ConfigDataNotification, ConfigDataNotificationMessage>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ConfigDataNotification, opt => opt.MapFrom(src => src));

            // Only Terminal is renamed back to TerminalConfigData; the remaining fields are left
            // to AutoMapper's name matching.
            mapperCfg.CreateMap<DataDictionary.Unversioned.Messages.COI.ConfigDataNotification, DataDictionary.Versioned._0501.Messages.COI.ConfigDataNotification>()
                .ForMember(dst => dst.TerminalConfigData, opt => opt.MapFrom(src => src.Terminal))
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore());
        }

        #endregion
    }
}
