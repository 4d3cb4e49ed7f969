/*
 * Registers AutoMapper maps between the versioned reset-terminal notification envelope and the
 * flat unversioned ResetTerminalNotification, in both directions. Reading unwraps three fields
 * from the inner object, while writing maps the whole unversioned object onto the inner versioned
 * one and leaves envelope-only members unset.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.SICONFIG;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Messages.SICONFIG
{
    public static class ResetTerminalNotificationMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Each destination field is pulled one level down from src.ResetTerminalNotification
            // rather than from the envelope itself.
            mapperCfg.CreateMap<ResetTerminalNotificationMessage, Unversioned.Messages.SICONFIG.ResetTerminalNotification>()
                .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.ResetTerminalNotification.SCId))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ResetTerminalNotification.TerminalId))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ResetTerminalNotification.MessageNumber));

            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.ResetTerminalNotification, ResetTerminalNotificationMessage>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dest => dest.ResetTerminalNotification, opt => opt.MapFrom(src => src));

            // The map above relies on this one: its MapFrom(src => src) for the inner member
            // resolves through this unversioned-to-versioned map.
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.ResetTerminalNotification, _0501.Messages.SICONFIG.ResetTerminalNotification>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
