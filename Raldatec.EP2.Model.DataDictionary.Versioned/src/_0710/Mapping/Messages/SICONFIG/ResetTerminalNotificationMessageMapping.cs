/*
 * Configures AutoMapper in both directions between the 0710 reset-terminal notification and its
 * unversioned counterpart. The versioned message wraps the payload in a nested element, so the
 * inbound map lifts that element's three fields to the top level. The outbound map builds the
 * wrapper and fills the nested element by mapping the same unversioned object again. That step
 * uses the last map in this method.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

using AutoMapper;
using AutoMapper.Configuration;

using UnversionedTypes = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Messages.SICONFIG
{
    public static class ResetTerminalNotificationMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // All three values come from the nested element. If that element is null, the
            // null-safe expression evaluation gives default values instead of throwing.
            mapperCfg.CreateMap<_0710.Messages.SICONFIG.ResetTerminalNotificationMessage,
                                UnversionedTypes.ResetTerminalNotification>()
                .ForMember(dst => dst.SCId,
                           opt => opt.MapFrom(src => src.ResetTerminalNotification.SCId))
                .ForMember(dst => dst.TerminalId,
                           opt => opt.MapFrom(src => src.ResetTerminalNotification.TerminalId))
                .ForMember(dst => dst.MessageNumber,
                           opt => opt.MapFrom(src => src.ResetTerminalNotification.MessageNumber))
            ;
            // Passing the whole source to ResetTerminalNotification makes AutoMapper look up the
            // unversioned-to-inner-element map configured below.
            mapperCfg.CreateMap<UnversionedTypes.ResetTerminalNotification,
                                _0710.Messages.SICONFIG.ResetTerminalNotificationMessage>()
                .ForMember(dest => dest.ParentContainer,
                           opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions,
                           opt => opt.Ignore())
                .ForMember(dest => dest.ResetTerminalNotification,
                           opt => opt.MapFrom(src => src))
            ;
            // Name-matched members are copied as is, while ParentContainer and Ep2Extensions are
            // left unset on the nested element.
            mapperCfg.CreateMap<UnversionedTypes.ResetTerminalNotification,
                                _0710.Messages.SICONFIG.ResetTerminalNotification>()
                .ForMember(dest => dest.ParentContainer,
                           opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions,
                           opt => opt.Ignore());
        }
    }
}
