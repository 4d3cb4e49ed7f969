/*
 * Registers AutoMapper maps that convert a 0530 reset-terminal acknowledgement between its message
 * wrapper and the unversioned ResetTerminalAck, in both directions. The reverse direction relies
 * on the third map to build the nested versioned body.
 */
using AutoMapper;
using AutoMapper.Configuration;

using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.SICONFIG;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Messages.SICONFIG
{
    /// <summary>
    /// Automapper configuration
    /// </summary>
    public static class ResetTerminalAckMessageMapping
    {
        /// <summary>
        /// Method to configure automapper
        /// </summary>
        /// <param name="mapperCfg">The Mapper configuration</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Flattens the wrapper, so SCId, TerminalId and MessageNumber are read from the nested
            // ResetTerminalAck body, not from the wrapper itself.
            mapperCfg.CreateMap<ResetTerminalAckMessage, Unversioned.Messages.SICONFIG.ResetTerminalAck>()
                 .ForMember(dest => dest.SCId, opt => opt.MapFrom(src => src.ResetTerminalAck.SCId))
                 .ForMember(dest => dest.TerminalId, opt => opt.MapFrom(src => src.ResetTerminalAck.TerminalId))
                 .ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.ResetTerminalAck.MessageNumber));

            // Wraps the unversioned object as the body, while Ep2Extensions and ParentContainer
            // take no value from the source.
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.ResetTerminalAck, ResetTerminalAckMessage>()
               .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
               .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
               .ForMember(dst => dst.ResetTerminalAck, opt => opt.MapFrom(src => src));

            // Converts the body itself, with its other members filled by AutoMapper's default
            // matching of member names.
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.ResetTerminalAck, Versioned._0530.Messages.SICONFIG.ResetTerminalAck>()
                .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForPath(dst => dst.ParentContainer, opt => opt.Ignore());
        }



    }
}
