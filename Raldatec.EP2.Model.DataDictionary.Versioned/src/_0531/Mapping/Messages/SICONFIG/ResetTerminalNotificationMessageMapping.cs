/*
 * Builds the AutoMapper maps that convert the versioned 0531 reset-terminal notification into the
 * flat unversioned ResetTerminalNotification and back. The versioned message keeps SCId,
 * TerminalId and MessageNumber inside a nested ResetTerminalNotification object. The reverse
 * direction maps the flat object twice, once for the wrapper and once for its nested object.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.SICONFIG
{
    public static class ResetTerminalNotificationMessageMapping
    {
        public static void CreateMap( MapperConfigurationExpression mapperCfg )
        {

            // Each destination field is pulled out of the nested ResetTerminalNotification, since
            // the wrapper does not carry these values directly.
            mapperCfg.CreateMap<_0531.Messages.SICONFIG.ResetTerminalNotificationMessage,
                Unversioned.Messages.SICONFIG.ResetTerminalNotification>()
                .ForMember( dst => dst.SCId, opt => opt.MapFrom( src => src.ResetTerminalNotification.SCId ) )
                .ForMember( dst => dst.TerminalId, opt => opt.MapFrom( src => src.ResetTerminalNotification.TerminalId ) )
                .ForMember( dst => dst.MessageNumber,
                    opt => opt.MapFrom( src => src.ResetTerminalNotification.MessageNumber ) )
                ;

            // ParentContainer and Ep2Extensions have no source counterpart, so they are ignored.
            // The nested object is built from the same flat source by the following map.
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.ResetTerminalNotification,
                    _0531.Messages.SICONFIG.ResetTerminalNotificationMessage>()
                .ForMember( dest => dest.ParentContainer, opt => opt.Ignore() )
                .ForMember( dest => dest.Ep2Extensions, opt => opt.Ignore() )
                .ForMember( dest => dest.ResetTerminalNotification, opt => opt.MapFrom( src => src ) );

            // Mapping into the inner type matches the remaining members by name.
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.ResetTerminalNotification,
                    _0531.Messages.SICONFIG.ResetTerminalNotification>()
                .ForMember( dest => dest.ParentContainer, opt => opt.Ignore() )
                .ForMember( dest => dest.Ep2Extensions, opt => opt.Ignore() );
        }
    }
}
