/*
 * Registers AutoMapper maps that translate a reset-terminal notification between the 0610
 * versioned message wrapper and the unversioned model, in both directions.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0610.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using AutoMapper.Configuration;


namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Messages.SICONFIG
{
    using Unversioned = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
    public static class ResetTerminalNotificationMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // SCId, TerminalId and MessageNumber come from the nested ResetTerminalNotification
            // body, so the unversioned type is a flat copy of it.
            mapperCfg.CreateMap<ResetTerminalNotificationMessage, Unversioned.ResetTerminalNotification>()
                .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.ResetTerminalNotification.SCId))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ResetTerminalNotification.TerminalId))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ResetTerminalNotification.MessageNumber));

            // The next map builds the wrapper's nested body from the whole source object;
            // ParentContainer and Ep2Extensions are left unset because the unversioned type has
            // nothing for them.
            mapperCfg.CreateMap<Unversioned.ResetTerminalNotification, ResetTerminalNotificationMessage>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dest => dest.ResetTerminalNotification, opt => opt.MapFrom(src => src));

            mapperCfg.CreateMap<Unversioned.ResetTerminalNotification, ResetTerminalNotification>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
