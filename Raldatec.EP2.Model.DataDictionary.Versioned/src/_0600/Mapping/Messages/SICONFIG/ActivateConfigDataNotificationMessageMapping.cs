/*
 * Registers AutoMapper maps that carry an activate-config-data notification between its versioned
 * envelope and the unversioned flat model. One map unwraps the envelope by copying the inner
 * identifiers. The other two nest the flat model back inside a new envelope. They belong in the
 * same configuration, because the envelope map depends on the inner-object map being registered.
 */
using UnversionedSiConfig = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Messages.SICONFIG
{
    public static class ActivateConfigDataNotificationMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Each identifier is read from the envelope's inner notification, since the envelope
            // itself has no such members.
            mapperCfg.CreateMap<ActivateConfigDataNotificationMessage, UnversionedSiConfig.ActivateConfigDataNotification>()
                .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.ActivateConfigDataNotification.SCId))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ActivateConfigDataNotification.TerminalId))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ActivateConfigDataNotification.MessageNumber));
            // The inner notification is produced by passing the same source object on, which
            // resolves through the flat-to-inner map registered next.
            mapperCfg.CreateMap<UnversionedSiConfig.ActivateConfigDataNotification, ActivateConfigDataNotificationMessage>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dest => dest.ActivateConfigDataNotification, opt => opt.MapFrom(src => src));
            // Parent container and extensions stay unset, so callers must attach them after
            // mapping if needed.
            mapperCfg.CreateMap<UnversionedSiConfig.ActivateConfigDataNotification, ActivateConfigDataNotification>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
