/*
 * Registers AutoMapper maps that convert the 0600 COI config data notification message to and from
 * its unversioned model. Reading flattens the nested ConfigDataNotification onto the unversioned
 * object. Writing passes the whole unversioned object into the nested field, which the third map
 * fills, renaming Terminal to TerminalConfigData.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Messages.COI
{
    using System.Linq;
    using AutoMapper;
    using AutoMapper.Configuration;
    using _0600.Messages.COI;
    using Common;
    using Mapping.Messages;
    using Container = Unversioned.Container;

    public static class ConfigDataNotificationMessageMapping
    {
        /// <summary>
        /// Must be called on the configuration before the mapper is built. DataProcessingCommand is
        /// cast by its underlying numeric value, so the two enums must share numbering.
        /// ParentContainer and Ep2Extensions are ignored so validation does not report them as
        /// unmapped, and they keep their default values.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Map from Numeric to Alpha
            mapperCfg.CreateMap<ConfigDataNotificationMessage, Unversioned.Messages.COI.ConfigDataNotification>()
                .ForMember(dst => dst.AdminData, opt => opt.MapFrom(src => src.ConfigDataNotification.AdminData))
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ConfigDataNotification.AcquirerId))
                .ForMember(dst => dst.DataProcessingCommand, opt => opt.MapFrom(src => (Unversioned.DataElements.DataProcessingCommand)src.ConfigDataNotification.DataProcessingCommand))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataNotification.MessageNumber))
                .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.ConfigDataNotification.SCId))
                .ForMember(dst => dst.Terminal, opt => opt.MapFrom(src => src.ConfigDataNotification.TerminalConfigData))
                ;
      
            // Map from Alpha to Numeric
            mapperCfg.CreateMap<Unversioned.Messages.COI.ConfigDataNotification, ConfigDataNotificationMessage>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ConfigDataNotification, opt => opt.MapFrom(src => src))
                ;

            // Map To Type
            mapperCfg.CreateMap<Unversioned.Messages.COI.ConfigDataNotification, ConfigDataNotification>()
                .ForMember(dst => dst.TerminalConfigData, opt => opt.MapFrom(src => src.Terminal))
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                ;      
        }
    }
}
