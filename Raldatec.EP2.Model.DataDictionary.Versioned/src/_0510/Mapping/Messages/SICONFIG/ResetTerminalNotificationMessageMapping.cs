/*
 * Registers the AutoMapper maps between the 0510 versioned ResetTerminalNotification message
 * wrapper and the unversioned ResetTerminalNotification model. Reading a message flattens the
 * wrapper's nested ResetTerminalNotification element into the unversioned object. Writing one maps
 * the unversioned object into a new nested element. That write path needs the third map, which
 * converts the unversioned type to the nested type. All three maps must be on one configuration
 * before the mapper is created, or the wrapper's nested member has no map to use.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.SICONFIG;
using UnversionedSICONFIG = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Messages.SICONFIG
{
    public static class ResetTerminalNotificationMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            #region ResetTerminalNotificationMessage -> Unversioned.ResetTerminalNotification

            // SCId, TerminalId and MessageNumber are taken from src.ResetTerminalNotification
            // rather than from the wrapper. Any other wrapper member does not reach the
            // unversioned result.
            mapperCfg.CreateMap<ResetTerminalNotificationMessage, UnversionedSICONFIG.ResetTerminalNotification>()
                         .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.ResetTerminalNotification.SCId))
                         .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ResetTerminalNotification.TerminalId))
                         .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ResetTerminalNotification.MessageNumber));

            #endregion ResetTerminalNotificationMessage -> Unversioned.ResetTerminalNotification

            #region Unversioned.ResetTerminalNotification -> ResetTerminalNotificationMessage

            // ParentContainer and Ep2Extensions are left unset so configuration validation passes.
            // MapFrom(src => src) hands the entire unversioned object to the map below to produce
            // the nested element.
            mapperCfg.CreateMap<UnversionedSICONFIG.ResetTerminalNotification, ResetTerminalNotificationMessage>()
                         .ForMember(dest => dest.ParentContainer,
                             opt => opt.Ignore())
                         .ForMember(dest => dest.Ep2Extensions,
                             opt => opt.Ignore())
                         .ForMember(dest => dest.ResetTerminalNotification, opt => opt.MapFrom(src => src));

            #endregion Unversioned.ResetTerminalNotification -> ResetTerminalNotificationMessage

            #region Unversioned.ResetTerminalNotification -> ResetTerminalNotification

            // The same two members are ignored on the nested type. Every other member it has is
            // copied by matching names on the unversioned object.
            mapperCfg.CreateMap<UnversionedSICONFIG.ResetTerminalNotification, ResetTerminalNotification>()
                         .ForMember(dest => dest.ParentContainer,
                             opt => opt.Ignore())
                         .ForMember(dest => dest.Ep2Extensions,
                             opt => opt.Ignore());
            #endregion Unversioned.ResetTerminalNotification -> ResetTerminalNotification
        }
    }
}
