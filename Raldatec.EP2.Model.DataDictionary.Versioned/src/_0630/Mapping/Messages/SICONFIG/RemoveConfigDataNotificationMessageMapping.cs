/*
 * Registers AutoMapper maps that convert a remove-config-data notification between the versioned
 * wrapper message and the flat unversioned class. The wrapper holds its data in a nested
 * RemoveConfigDataNotification object. Reading a message lifts the nested values, including the
 * RemoveConfigData payload, onto the flat class. Writing one builds the nested object from the
 * whole flat source through the third map, so that map must be registered with the second.
 */
using AutoMapper;
using AutoMapper.Configuration;
using UNVERSIONED = Raldatec.EP2.Model.DataDictionary.Unversioned;
using VERSIONED = Raldatec.EP2.Model.DataDictionary.Versioned._0630;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Messages.SICONFIG
{
    /// <summary>
    /// Provides the methods to configure the auto-mapping from the versioned
    /// messages to the unversioned message classes and vice versa.
    /// </summary>
    public static class RemoveConfigDataNotificationMessageMapping
    {
        /// <summary>
        /// Mapper configuration
        /// </summary>
        /// <param name="mapperCfg"></param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // RemoveConfigData, SCId, TerminalId and MessageNumber all come from the nested
            // notification rather than from the wrapper.
            mapperCfg
                .CreateMap<VERSIONED.Messages.SICONFIG.RemoveConfigDataNotificationMessage, UNVERSIONED.Messages.SICONFIG.RemoveConfigDataNotification>()
                .ForMember(
                    dst => dst.RemoveConfigData,
                    opt => opt.MapFrom(src => src.RemoveConfigDataNotification.RemoveConfigData))
                .ForMember(
                    dst => dst.SCId,
                    opt => opt.MapFrom(src => src.RemoveConfigDataNotification.SCId))
                .ForMember(
                    dst => dst.TerminalId,
                    opt => opt.MapFrom(src => src.RemoveConfigDataNotification.TerminalId))
                .ForMember(
                    dst => dst.MessageNumber,
                    opt => opt.MapFrom(src => src.RemoveConfigDataNotification.MessageNumber))
;
            
            // The nested member is filled by mapping the entire flat source object, which
            // AutoMapper resolves through the map registered next. Extension data and the parent
            // link are not taken from the flat class and stay as the new wrapper creates them.
            mapperCfg
                .CreateMap<UNVERSIONED.Messages.SICONFIG.RemoveConfigDataNotification, VERSIONED.Messages.SICONFIG.RemoveConfigDataNotificationMessage>()
                .ForMember(
                    dest => dest.ParentContainer,
                    opt => opt.Ignore())
                .ForMember(
                    dest => dest.Ep2Extensions,
                    opt => opt.Ignore())
                .ForMember(
                    dest => dest.RemoveConfigDataNotification,
                    opt => opt.MapFrom(src => src))
;
            // Lets the flat notification be converted into the nested versioned type, with its
            // extension data and parent link left unmapped.
            mapperCfg
                .CreateMap<UNVERSIONED.Messages.SICONFIG.RemoveConfigDataNotification, VERSIONED.Messages.SICONFIG.RemoveConfigDataNotification>()
                .ForMember(
                    dest => dest.ParentContainer,
                    opt => opt.Ignore())
                .ForMember(
                    dest => dest.Ep2Extensions,
                    opt => opt.Ignore())
;
        }
    }
}
