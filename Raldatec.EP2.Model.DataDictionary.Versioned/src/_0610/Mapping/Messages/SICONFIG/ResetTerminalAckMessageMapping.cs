/*
 * Registers AutoMapper maps that convert a reset-terminal acknowledgement between the 0610
 * versioned message wrapper and the unversioned model in both directions, for use when the mapper
 * configuration is built.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0610.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using AutoMapper.Configuration;


namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Messages.SICONFIG
{
    using Unversioned = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
    public static class ResetTerminalAckMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Flattening: the three fields are read from the nested ResetTerminalAck body, not
            // from the wrapper.
            mapperCfg.CreateMap<ResetTerminalAckMessage, Unversioned.ResetTerminalAck>()
                .ForMember(dest => dest.SCId, opt => opt.MapFrom(src => src.ResetTerminalAck.SCId))
                .ForMember(dest => dest.TerminalId, opt => opt.MapFrom(src => src.ResetTerminalAck.TerminalId))
                .ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.ResetTerminalAck.MessageNumber));

            // Passing the whole source to the nested body resolves through the map below, so both
            // maps must be registered together; the ignored members have no unversioned
            // counterpart.
            mapperCfg.CreateMap<Unversioned.ResetTerminalAck, ResetTerminalAckMessage>()
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.ResetTerminalAck, opt => opt.MapFrom(src => src));

            mapperCfg.CreateMap<Unversioned.ResetTerminalAck, ResetTerminalAck>()
                .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForPath(dst => dst.ParentContainer, opt => opt.Ignore());
        }
    }
}
