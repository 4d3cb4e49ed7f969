/*
 * Registers AutoMapper maps that convert between the versioned SessionEndMessage wrapper and the
 * flat SessionEnd model in both directions. Reading a wrapper lifts four fields out of its nested
 * SessionEnd part. Writing one builds that nested part from the same flat object through the third
 * map, so all three maps belong on one configuration.
 */
using AutoMapper;
using AutoMapper.Configuration;

using Raldatec.EP2.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Messages.SIINIT
{
    public static class SessionEndMessageMapping
    {
        public static void CreateMap( MapperConfigurationExpression mapperCfg )
        {
            // Each of the four fields is read from the wrapper's nested SessionEnd part, not from
            // the wrapper itself.
            mapperCfg.CreateMap<_0530.Messages.SIINIT.SessionEndMessage, EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.SessionEnd>()
                .ForMember(
                    dst => dst.AcquirerId,
                    opt =>
                    {
                        opt.MapFrom( src => src.SessionEnd.AcquirerId );
                    } )
                .ForMember(
                    dst => dst.TerminalId,
                    opt =>
                    {
                        opt.MapFrom( src => src.SessionEnd.TerminalId );
                    } )
                .ForMember(
                    dst => dst.TransactionSequenceCounter,
                    opt =>
                    {
                        opt.MapFrom( src => src.SessionEnd.TransactionSequenceCounter );
                    } )
                .ForMember(
                    dst => dst.MessageNumber,
                    opt =>
                    {
                        opt.MapFrom( src => src.SessionEnd.MessageNumber );
                    } );

            // ParentContainer and Ep2Extensions are excluded, so the mapper never tries to fill
            // them from the flat model.
            mapperCfg.CreateMap<EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.SessionEnd, _0530.Messages.SIINIT.SessionEndMessage>()
                .ForMember( dst => dst.ParentContainer, opt => opt.Ignore() )
                .ForMember( dst => dst.Ep2Extensions, opt => opt.Ignore() )
                .ForMember(
                    dst => dst.SessionEnd,
                    opt =>
                    {
                        // The whole flat object becomes the source of the nested part, so
                        // AutoMapper converts it with the map registered below.
                        opt.MapFrom( src => src );
                    } );

            // Fills the nested part by matching member names with the flat model, again leaving
            // ParentContainer and Ep2Extensions out.
            mapperCfg.CreateMap<EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.SessionEnd, _0530.Messages.SIINIT.SessionEnd>()
                .ForMember( dst => dst.ParentContainer, opt => opt.Ignore() )
                .ForMember( dst => dst.Ep2Extensions, opt => opt.Ignore() );
        }
    }
}
