/*
 * Registers three AutoMapper maps between the 0730 ActivateConfigDataAck message wrapper and the
 * unversioned ActivateConfigDataAck. The first map flattens the nested ack into the unversioned
 * object. The second wraps an unversioned ack back into a message by mapping the whole source onto
 * its nested ack property. That step relies on the third map to build the inner 0730 ack.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;
using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.SIINIT;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using AutoMapper;
using AutoMapper.Configuration;
using ActivateConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.ActivateConfigDataAck;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Messages.SIINIT
{
    public static class ActivateConfigDataAckMessageMapping
    {
        /// <summary>
        /// Ep2Extensions and ParentContainer are ignored in both reverse maps, so after mapping
        /// they keep whatever values the new destination objects start with.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // 0730 to Unversioned
            mapperCfg.CreateMap<ActivateConfigDataAckMessage, ActivateConfigDataAck>()
                .ForMember(dst => dst.AcquirerId, (opt) => opt.MapFrom(src => src.ActivateConfigDataAck.AcquirerId))
                .ForMember(dst => dst.TerminalId, (opt) => opt.MapFrom(src => src.ActivateConfigDataAck.TerminalId))
                .ForMember(dst => dst.MessageNumber, (opt) => opt.MapFrom(src => src.ActivateConfigDataAck.MessageNumber))
            ;

            // Unversioned to 0730
            mapperCfg.CreateMap<ActivateConfigDataAck, ActivateConfigDataAckMessage>()
                .ForMember(dst => dst.Ep2Extensions, (opt) => opt.Ignore())
                .ForMember(dst => dst.ParentContainer, (opt) => opt.Ignore())
                .ForMember(dst => dst.ActivateConfigDataAck, (opt) => opt.MapFrom(src => src))
                ;

            // Helper definition to simplify other mappings referring to 0730 data objects
            mapperCfg.CreateMap<ActivateConfigDataAck, _0730.Messages.SIINIT.ActivateConfigDataAck>()
                .ForPath(dst => dst.Ep2Extensions, (opt) => opt.Ignore())
                .ForPath(dst => dst.ParentContainer, (opt) => opt.Ignore())
                ;
        }
    }
}
