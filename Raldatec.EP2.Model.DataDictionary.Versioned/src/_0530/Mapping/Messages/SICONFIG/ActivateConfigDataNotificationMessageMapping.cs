/*
 * Sets up the two-way AutoMapper conversion for the 0530 SICONFIG activate-config-data
 * notification, mirroring the acknowledgement mapping. The versioned-to-unversioned map lifts
 * SCId, TerminalId and MessageNumber out of the nested ActivateConfigDataNotification payload. The
 * reverse direction fills the wrapper's payload from the same unversioned object and relies on the
 * payload map at the end of the method.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Messages.SICONFIG
{
    using System.Linq.Expressions;
    using AutoMapper;
    using AutoMapper.Configuration;
    using global::Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using global::Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.SICONFIG;
    using U = global::Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;

    public static class ActivateConfigDataNotificationMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<ActivateConfigDataNotificationMessage, U::ActivateConfigDataNotification>()
                .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.ActivateConfigDataNotification.SCId))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ActivateConfigDataNotification.TerminalId))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ActivateConfigDataNotification.MessageNumber))
            ;

            // Passing the whole source to the payload member makes AutoMapper look up the
            // unversioned-to-payload map at mapping time.
            mapperCfg.CreateMap<U::ActivateConfigDataNotification, ActivateConfigDataNotificationMessage>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ActivateConfigDataNotification, opt => opt.MapFrom(src => src))
            ;

            // ParentContainer and Ep2Extensions stay unset here too, so the new payload receives
            // no parent link from this map.
            mapperCfg.CreateMap<U::ActivateConfigDataNotification, ActivateConfigDataNotification>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
            ;

        }
    }
}
