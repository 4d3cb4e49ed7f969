/*
 * Registers three AutoMapper maps between the versioned wrapper message
 * ConfigDataNotificationMessage and the unversioned ConfigDataNotification. The forward map
 * flattens the wrapper by reading each field from its nested ConfigDataNotification. The reverse
 * map rebuilds the nesting, and it depends on the third map to turn the unversioned object into
 * the versioned inner one.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages.SIINIT;
using buf = Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Messages.SIINIT
{
    /// <summary>
    /// Defines a mapping profile which is used by AutoMapper to map
    /// between ConfigDataNotificationMessage and ConfigDataNotification.
    /// </summary>
    public static class ConfigDataNotificationMessageMapping
    {
        /// <summary>
        /// Must be called on the configuration before the mapper is built; the three maps are only
        /// complete together.
        /// </summary>
        public static void CreateMap( MapperConfigurationExpression mapperCfg )
        {
            // Every destination member is read through src.ConfigDataNotification, so the
            // wrapper's own members are not mapped into the result.
            mapperCfg.CreateMap< ConfigDataNotificationMessage, buf.Messages.SIINIT.ConfigDataNotification >()
                .ForMember( dst => dst.AcquirerConfigData, opt => opt.MapFrom( src => src.ConfigDataNotification.AcquirerConfigData ) )
                    .ForMember( dst => dst.AcquirerId, opt => opt.MapFrom( src => src.ConfigDataNotification.AcquirerId ) )
                    .ForMember( dst => dst.CardProfileTableData, opt => opt.MapFrom( src => src.ConfigDataNotification.CardProfileTableData ) )
                    .ForMember( dst => dst.CertificationAuthData, opt => opt.MapFrom( src => src.ConfigDataNotification.CertificationAuthData ) )
                    .ForMember( dst => dst.MessageNumber, opt => opt.MapFrom( src => src.ConfigDataNotification.MessageNumber ) )
                    .ForMember( dst => dst.TerminalApplicationConfigData, opt => opt.MapFrom( src => src.ConfigDataNotification.TerminalApplicationConfigData ) )
                    .ForMember( dst => dst.TerminalApplicationConfigDataECommerce, opt => opt.MapFrom( src => src.ConfigDataNotification.TerminalApplicationConfigDataECommerce ) )
                    .ForMember( dst => dst.TerminalContactlessApplicationConfigData, opt => opt.MapFrom( src => src.ConfigDataNotification.TerminalContactlessApplicationConfigData ) )
                    .ForMember( dst => dst.TerminalId, opt => opt.MapFrom( src => src.ConfigDataNotification.TerminalId ) );


            // The whole source object is passed to the nested member, so AutoMapper resolves that
            // member with the map registered below. ParentContainer and Ep2Extensions are ignored
            // and not filled by mapping.
            mapperCfg.CreateMap< buf.Messages.SIINIT.ConfigDataNotification, ConfigDataNotificationMessage >()
                .ForMember( dst => dst.ParentContainer, opt => opt.Ignore() )
                .ForMember( dst => dst.Ep2Extensions, opt => opt.Ignore() )
                .ForMember( dst => dst.ConfigDataNotification, opt => opt.MapFrom( src => src ) );


            // Same-named members are mapped by convention, and the two members the unversioned
            // type cannot supply are ignored.
            mapperCfg.CreateMap< buf.Messages.SIINIT.ConfigDataNotification, ConfigDataNotification >()
                .ForMember( dst => dst.ParentContainer, opt => opt.Ignore() )
                .ForMember( dst => dst.Ep2Extensions, opt => opt.Ignore() );
        }
    }
}
