/*
 * Registers AutoMapper maps that convert the 0730 versioned reset-terminal acknowledgement to and
 * from the unversioned master type. Inbound, SCId, TerminalId and MessageNumber are read from the
 * wrapper's nested ResetTerminalAck. Outbound, the master object fills a new wrapper, and its
 * nested ResetTerminalAck is built by the third map. Ep2Extensions and ParentContainer are never
 * set by the outbound maps.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Messages.SICONFIG
{
    public static class ResetTerminalAckMessageMapping
    {
        /// <summary>
        /// Only adds map definitions to mapperCfg; no mapping happens until a mapper is built from
        /// it.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // internal mapping to master message
            mapperCfg.CreateMap<Versioned._0730.Messages.SICONFIG.ResetTerminalAckMessage, DataDictionary.Unversioned.Messages.SICONFIG.ResetTerminalAck>()
                .ForMember(dest => dest.SCId, opt => opt.MapFrom(src => src.ResetTerminalAck.SCId))
                .ForMember(dest => dest.TerminalId, opt => opt.MapFrom(src => src.ResetTerminalAck.TerminalId))
                .ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.ResetTerminalAck.MessageNumber))
                ;

            // external mapping between master and versioned message
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.ResetTerminalAck, Versioned._0730.Messages.SICONFIG.ResetTerminalAckMessage>()
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.ResetTerminalAck, opt => opt.MapFrom(src => src));

            // The MapFrom(src => src) above uses this map to build the nested ResetTerminalAck.
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.ResetTerminalAck, Versioned._0730.Messages.SICONFIG.ResetTerminalAck>()
                .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForPath(dst => dst.ParentContainer, opt => opt.Ignore());
        }
    }
}
