/*
 * Registers AutoMapper maps between the flat unversioned ActivateConfigDataNotification and the
 * 0700 wrapper message that nests a versioned notification. Reading a wrapper copies the three
 * identifiers out of the nested object, while writing one builds the nested object from the whole
 * flat source through the third map.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Messages.SIINIT
{
    /// <summary>
    /// Static Mapping registry for <see cref="Unversioned.Messages.SIINIT.ActivateConfigDataNotification"/>  and <see cref="Versioned._0700.Messages.SIINIT.ActivateConfigDataNotificationMessage"/>.
    /// </summary>
    public static class ActivateConfigDataNotificationMessageMapping
    {
        /// <summary>
        /// Only adds maps to the given configuration, so it must run before the mapper is built
        /// from it.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Wrapper to flat: each identifier is read one level down, e.g. dst.TerminalId takes
            // src.ActivateConfigDataNotification.TerminalId.
            mapperCfg.CreateMap<Versioned._0700.Messages.SIINIT.ActivateConfigDataNotificationMessage, Unversioned.Messages.SIINIT.ActivateConfigDataNotification>()
            .ForMember( dst => dst.AcquirerId, opt => opt.MapFrom( src => src.ActivateConfigDataNotification.AcquirerId ) )
            .ForMember( dst => dst.TerminalId, opt => opt.MapFrom( src => src.ActivateConfigDataNotification.TerminalId ) )
            .ForMember( dst => dst.MessageNumber, opt => opt.MapFrom( src =>  src.ActivateConfigDataNotification.MessageNumber ) );
            
            
            
            // Flat to wrapper: the whole flat source feeds the nested property, which relies on
            // the map registered below. ParentContainer and Ep2Extensions are ignored, so they
            // keep whatever the new wrapper starts with.
            mapperCfg.CreateMap<Unversioned.Messages.SIINIT.ActivateConfigDataNotification, Versioned._0700.Messages.SIINIT.ActivateConfigDataNotificationMessage>()
            .ForMember( dst => dst.ParentContainer, opt => opt.Ignore() )
            .ForMember( dst => dst.Ep2Extensions, opt => opt.Ignore() )
            .ForMember( dst => dst.ActivateConfigDataNotification, opt => opt.MapFrom( src => src ) );

            
            
            // Members of the inner notification are filled by name matching, with the same two
            // container fields left unmapped.
            mapperCfg.CreateMap<Unversioned.Messages.SIINIT.ActivateConfigDataNotification, Versioned._0700.Messages.SIINIT.ActivateConfigDataNotification>()
            .ForMember( dst => dst.ParentContainer, opt => opt.Ignore() )
            .ForMember( dst => dst.Ep2Extensions, opt => opt.Ignore() );
        }
    }
}
