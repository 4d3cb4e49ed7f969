/*
 * Registers AutoMapper maps that convert the versioned reset-terminal acknowledgement, which wraps
 * its fields in an inner ResetTerminalAck, to and from the flat unversioned ResetTerminalAck.
 * CreateMap must run on the configuration before the mapper is built.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.SICONFIG;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Messages.SICONFIG
{
    public static class ResetTerminalAckMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Unwraps: SCId, TerminalId and MessageNumber are read from the wrapped inner object.
            mapperCfg.CreateMap<ResetTerminalAckMessage, Unversioned.Messages.SICONFIG.ResetTerminalAck>()
                .ForMember(dest => dest.SCId, opt => opt.MapFrom(src => src.ResetTerminalAck.SCId))
                .ForMember(dest => dest.TerminalId, opt => opt.MapFrom(src => src.ResetTerminalAck.TerminalId))
                .ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.ResetTerminalAck.MessageNumber));

            // Wraps: the whole unversioned source becomes the inner ResetTerminalAck through the
            // map registered below, while extensions and parent container are left unset.
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.ResetTerminalAck, ResetTerminalAckMessage>()
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.ResetTerminalAck, opt => opt.MapFrom(src => src));

            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.ResetTerminalAck, _0501.Messages.SICONFIG.ResetTerminalAck>()
                .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForPath(dst => dst.ParentContainer, opt => opt.Ignore());
        }
    }
}
