/*
 * Registers AutoMapper maps between the unversioned RemoveConfigDataNotification and the 0710
 * versioned notification message, in both directions. The versioned message wraps an inner
 * notification object. Reading pulls fields out of that inner object. Writing builds the wrapper
 * and fills its inner member from a second map, so both maps must be registered together.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Messages.SICONFIG
{
    using Unversioned.Container;

    /// <summary>
    /// MappingConfiguration for RemoveConfigDataNotificationMessage.
    /// </summary>
    public static class RemoveConfigDataNotificationMessageMapping
    {
        /// <summary>
        /// Registers the mappings for <see cref="RemoveConfigDataNotificationMessageMapping"/>.
        /// </summary>
        /// <param name="mapperCfg">Mapper configuration.</param>
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
        {
            // Every field, including the RemoveConfigData payload, is read one level down through
            // the wrapper's RemoveConfigDataNotification member.
            mapperCfg.CreateMap<Versioned._0710.Messages.SICONFIG.RemoveConfigDataNotificationMessage, RemoveConfigDataNotification>()
                .ForMember(dst => dst.RemoveConfigData, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.RemoveConfigData))
                .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.SCId))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.TerminalId))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.MessageNumber));


            // ParentContainer and Ep2Extensions stay unset; the inner member receives the whole
            // source object, converted by the next map.
            mapperCfg.CreateMap<RemoveConfigDataNotification, Versioned._0710.Messages.SICONFIG.RemoveConfigDataNotificationMessage>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dest => dest.RemoveConfigDataNotification, opt => opt.MapFrom(src => src));


            // Serves the nested member above; remaining members map by matching names.
            mapperCfg.CreateMap<RemoveConfigDataNotification, Versioned._0710.Messages.SICONFIG.RemoveConfigDataNotification>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore());


        }
    }
}
