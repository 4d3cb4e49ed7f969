/*
 * Registers the AutoMapper maps that convert the 0700 ConfigDataAck wrapper message to and from
 * the flat unversioned ConfigDataAck. The identifiers are lifted out of the nested
 * acknowledgement, and in the other direction the nested acknowledgement is rebuilt from the flat
 * object by the third map.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Messages.SIINIT
{
    /// <summary>
    /// Static Mapping registry for <see cref="Unversioned.Messages.SIINIT.ConfigDataAck"/>  and <see cref="Versioned._0700.Messages.SIINIT.ConfigDataAckMessage"/>.
    /// </summary>
    public static class ConfigDataAckMessageMapping
    {
        /// <summary>
        /// Adds three maps to the configuration and must be called before the mapper is created.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Each identifier comes from the nested ConfigDataAck, e.g. dst.AcquirerId takes
            // src.ConfigDataAck.AcquirerId.
            mapperCfg.CreateMap<Versioned._0700.Messages.SIINIT.ConfigDataAckMessage, Unversioned.Messages.SIINIT.ConfigDataAck>()
            .ForMember( dst => dst.AcquirerId, opt => opt.MapFrom( src => src.ConfigDataAck.AcquirerId ) )
            .ForMember( dst => dst.TerminalId, opt => opt.MapFrom( src => src.ConfigDataAck.TerminalId ) )
            .ForMember( dst => dst.MessageNumber, opt => opt.MapFrom( src =>  src.ConfigDataAck.MessageNumber ) );
            
            
            
            // The nested ConfigDataAck is produced from the whole source through the map below,
            // and the container fields stay unset.
            mapperCfg.CreateMap<Unversioned.Messages.SIINIT.ConfigDataAck, Versioned._0700.Messages.SIINIT.ConfigDataAckMessage>()
            .ForMember( dst => dst.Ep2Extensions, opt => opt.Ignore() )
            .ForMember( dst => dst.ParentContainer, opt => opt.Ignore() )
            .ForMember( dst => dst.ConfigDataAck, opt => opt.MapFrom( src => src ) );

            
            
            // Same-named members are copied, and ForPath excludes the two container fields.
            mapperCfg.CreateMap<Unversioned.Messages.SIINIT.ConfigDataAck, Versioned._0700.Messages.SIINIT.ConfigDataAck>()
            .ForPath( dst => dst.Ep2Extensions, opt => opt.Ignore() )
            .ForPath( dst => dst.ParentContainer, opt => opt.Ignore() );
        }
    }
}
