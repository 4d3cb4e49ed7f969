/*
 * Registers AutoMapper maps in both directions between the versioned 0531 reset-terminal
 * acknowledgement, which wraps its fields in an inner ResetTerminalAck object, and the flat
 * unversioned ResetTerminalAck. Reading unwraps the inner object. Writing rebuilds the wrapper
 * through a second map into the inner type.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.SICONFIG
{
    public static class ResetTerminalAckMessageMapping
    {
        public static void CreateMap( MapperConfigurationExpression mapperCfg )
        {

            // Flattens the message by reading SCId, TerminalId and MessageNumber from the nested
            // ResetTerminalAck rather than from the wrapper itself.
            mapperCfg.CreateMap<_0531.Messages.SICONFIG.ResetTerminalAckMessage,
                Unversioned.Messages.SICONFIG.ResetTerminalAck>()
                .ForMember( dest => dest.SCId, opt => opt.MapFrom( src => src.ResetTerminalAck.SCId ) )
                .ForMember( dest => dest.TerminalId, opt => opt.MapFrom( src => src.ResetTerminalAck.TerminalId ) )
                .ForMember( dest => dest.MessageNumber, opt => opt.MapFrom( src => src.ResetTerminalAck.MessageNumber ) )
                ;

            // Mapping the whole source into ResetTerminalAck uses the map registered next. That
            // map must be in the same configuration for this nesting to resolve.
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.ResetTerminalAck,
                    _0531.Messages.SICONFIG.ResetTerminalAckMessage>()
                .ForMember( dst => dst.Ep2Extensions, opt => opt.Ignore() )
                .ForMember( dst => dst.ParentContainer, opt => opt.Ignore() )
                .ForMember( dst => dst.ResetTerminalAck, opt => opt.MapFrom( src => src ) );

            // Members other than the two ignored ones are filled by matching names.
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.ResetTerminalAck,
                    _0531.Messages.SICONFIG.ResetTerminalAck>()
                .ForPath( dst => dst.Ep2Extensions, opt => opt.Ignore() )
                .ForPath( dst => dst.ParentContainer, opt => opt.Ignore() );
        }
    }
}
