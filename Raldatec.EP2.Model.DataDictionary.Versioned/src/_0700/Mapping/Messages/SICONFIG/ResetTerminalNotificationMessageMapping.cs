/*
 * Registers AutoMapper maps in both directions between the versioned 0700 reset-terminal
 * notification message, whose fields sit in a nested ResetTerminalNotification, and the flat
 * unversioned ResetTerminalNotification. The map that builds the wrapper relies on the third map
 * to fill the inner object, so both are registered in the same call.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.SICONFIG;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Messages.SICONFIG
{
    public static class ResetTerminalNotificationMessageMapping
    {
        #region Public Methods
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            #region EP2

            // SCId, TerminalId and MessageNumber are copied out of the nested notification, not
            // out of the wrapper.
            mapperCfg.CreateMap<Versioned._0700.Messages.SICONFIG.ResetTerminalNotificationMessage, Unversioned.Messages.SICONFIG.ResetTerminalNotification>()
                     .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.ResetTerminalNotification.SCId))
                     .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ResetTerminalNotification.TerminalId))
                     .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ResetTerminalNotification.MessageNumber));

            // The whole source is mapped into the inner notification through the next map, and
            // ParentContainer and Ep2Extensions are left unset.
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.ResetTerminalNotification, Versioned._0700.Messages.SICONFIG.ResetTerminalNotificationMessage>()
                     .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                     .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                     .ForMember(dest => dest.ResetTerminalNotification, opt => opt.MapFrom(src => src));

            // All members other than the two ignored ones are filled by name matching.
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.ResetTerminalNotification, Versioned._0700.Messages.SICONFIG.ResetTerminalNotification>()
                     .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                     .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore());

            #endregion
        }
        #endregion
    }
}
