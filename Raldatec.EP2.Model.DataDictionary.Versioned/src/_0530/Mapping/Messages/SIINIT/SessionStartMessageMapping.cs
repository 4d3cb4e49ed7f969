/*
 * Registers AutoMapper maps that convert between the versioned SessionStartMessage wrapper and the
 * flat SessionStart model in both directions. Reading a wrapper lifts AcquirerId,
 * ConfigDownloadMode, TerminalId and MessageNumber out of its nested SessionStart part. Writing
 * one fills that nested part from the same flat object through the third map, which must sit on
 * the same configuration.
 */
using AutoMapper;
using AutoMapper.Configuration;

using Raldatec.EP2.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Messages.SIINIT
{
    public static class SessionStartMessageMapping
    {
        public static void CreateMap( MapperConfigurationExpression mapperCfg )
        {
            // All four fields come from the nested SessionStart part, not from the wrapper itself.
            mapperCfg.CreateMap<_0530.Messages.SIINIT.SessionStartMessage, EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.SessionStart>()
                .ForMember(
                    dst => dst.AcquirerId,
                    opt =>
                    {
                        opt.MapFrom( src => src.SessionStart.AcquirerId );
                    } )
                .ForMember(
                    dst => dst.ConfigDownloadMode,
                    opt =>
                    {
                        opt.MapFrom( src => src.SessionStart.ConfigDownloadMode );
                    } )
                .ForMember(
                    dst => dst.TerminalId,
                    opt =>
                    {
                        opt.MapFrom( src => src.SessionStart.TerminalId );
                    } )
                .ForMember(
                    dst => dst.MessageNumber,
                    opt =>
                    {
                        opt.MapFrom( src => src.SessionStart.MessageNumber );
                    } );

            // The wrapper's Ep2Extensions and ParentContainer have no counterpart in the flat
            // model here, so they are excluded from mapping.
            mapperCfg.CreateMap<EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.SessionStart, _0530.Messages.SIINIT.SessionStartMessage>()
                .ForMember( dst => dst.Ep2Extensions, opt => opt.Ignore() )
                .ForMember( dst => dst.ParentContainer, opt => opt.Ignore() )
                .ForMember(
                    dst => dst.SessionStart,
                    opt =>
                    {
                        // Passing the whole flat object makes AutoMapper build the nested part
                        // with the map registered next.
                        opt.MapFrom( src => src );
                    } );

            // This map names the two excluded members with ForPath rather than ForMember; every
            // other member of the nested part is matched by name.
            mapperCfg.CreateMap<EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.SessionStart, _0530.Messages.SIINIT.SessionStart>()
                .ForPath( dst => dst.Ep2Extensions, opt => opt.Ignore() )
                .ForPath( dst => dst.ParentContainer, opt => opt.Ignore() );
        }
    }
}
