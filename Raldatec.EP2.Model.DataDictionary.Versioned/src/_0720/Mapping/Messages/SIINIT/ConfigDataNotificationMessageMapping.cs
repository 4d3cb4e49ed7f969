/*
 * Registers AutoMapper maps that convert the SIINIT configuration-data notification between its
 * versioned message form and its unversioned form. Going to the unversioned form, each field is
 * read from the nested ConfigDataNotification inside the versioned message, so the structure is
 * flattened. Going back, the message wrapper and its nested part are both filled from the same
 * unversioned object. The wrapper map depends on the last map here to build that nested part.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using UnversionedMessages = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.SIINIT;
using AutoMapper;
using AutoMapper.Configuration;
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Messages.SIINIT;

public static class ConfigDataNotificationMessageMapping
{
    /// <summary>
    /// Only adds maps to the given configuration expression, so call it before that expression is
    /// used to build a mapper configuration.
    /// </summary>
    public static void CreateMap(MapperConfigurationExpression mapperCfg)
    {
        // Each listed destination member is taken from the versioned message's nested
        // ConfigDataNotification rather than from the message itself, because the message only
        // wraps that part. Any destination member not listed falls back to AutoMapper's name
        // matching against the wrapper.
        mapperCfg.CreateMap<
            ConfigDataNotificationMessage,
            UnversionedMessages.ConfigDataNotification
            >()
        .ForMember(
            dst => dst.AcquirerConfigData,
            opt => opt.MapFrom(
                src => src.ConfigDataNotification.AcquirerConfigData
                )
        )
        .ForMember(
            dst => dst.AcquirerId,
            opt => opt.MapFrom(
                src => src.ConfigDataNotification.AcquirerId
                )
        )
        .ForMember(
            dst => dst.CardProfileTableData,
            opt => opt.MapFrom(
                src => src.ConfigDataNotification.CardProfileTableData
                )
        )
        .ForMember(
            dst => dst.CertificationAuthData,
            opt => opt.MapFrom(
                src => src.ConfigDataNotification.CertificationAuthData
                )
        )
        .ForMember(
            dst => dst.MessageNumber,
            opt => opt.MapFrom(
                src => src.ConfigDataNotification.MessageNumber
                )
        )
        .ForMember(
            dst => dst.TerminalApplicationConfigData,
            opt => opt.MapFrom(
                src => src.ConfigDataNotification.TerminalApplicationConfigData
                )
        )
        .ForMember(
            dst => dst.TerminalApplicationConfigDataECommerce,
            opt => opt.MapFrom(
                src => src.ConfigDataNotification.TerminalApplicationConfigDataECommerce
                )
        )
        .ForMember(
            dst => dst.TerminalContactlessApplicationConfigData,
            opt => opt.MapFrom(
                src => src.ConfigDataNotification.TerminalContactlessApplicationConfigData
                )
        ).ForMember(
            dst => dst.TerminalId,
            opt => opt.MapFrom(
                src => src.ConfigDataNotification.TerminalId
                )
        );

        // ParentContainer and Ep2Extensions have no counterpart in the unversioned type, so they
        // are ignored. The nested part is mapped from the whole source object, and that conversion
        // resolves to the map below.
        mapperCfg.CreateMap<
            UnversionedMessages.ConfigDataNotification,
            ConfigDataNotificationMessage
            >()
        .ForMember(
            dst => dst.ParentContainer,
            opt => opt.Ignore()
            )
        .ForMember(
            dst => dst.Ep2Extensions,
            opt => opt.Ignore()
            )
        .ForMember(
            dst => dst.ConfigDataNotification,
            opt => opt.MapFrom(
                src => src
                )
            );

        // Fills the nested versioned type by matching member names, again skipping ParentContainer
        // and Ep2Extensions.
        mapperCfg.CreateMap<
            UnversionedMessages.ConfigDataNotification,
            ConfigDataNotification
            >()
        .ForMember(
            dst => dst.ParentContainer,
            opt => opt.Ignore()
            )
        .ForMember(
            dst => dst.Ep2Extensions,
            opt => opt.Ignore()
            );
    }
}
