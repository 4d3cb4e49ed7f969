/*
 * Registers AutoMapper maps between the unversioned FE reversal acknowledgement and the 0530
 * versioned types. Toward the versioned side, the flat source fills both the message envelope and
 * its nested ReversalAck body. The way back reads each value from that nested body.
 */
using System.Linq;
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Messages.FE
{
    public static class ReversalAckMessageMapping
    {
        /// <summary>
        /// Adds all three maps to the given configuration, so it must run before that configuration
        /// builds a mapper.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // MapFrom(y => y) hands the whole source object to the unversioned-to-versioned
            // ReversalAck map declared next.
            mapperCfg.CreateMap<Unversioned.Messages.FE.ReversalAck, Versioned._0530.Messages.FE.ReversalAckMessage>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ReversalAck, opt => opt.MapFrom(y => y)) /* from Unversioned ReversalAck */ 
                ;

            mapperCfg.CreateMap<Unversioned.Messages.FE.ReversalAck, Versioned._0530.Messages.FE.ReversalAck>() /* To versioned.. */
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                ;

            // AmountAuthorised, ReversalMessageReasonCode and TransactionCurrencyCode are ignored,
            // so this map does not carry them back.
            mapperCfg.CreateMap<Versioned._0530.Messages.FE.ReversalAckMessage, Unversioned.Messages.FE.ReversalAck>()
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ReversalAck.AcquirerId))
                .ForMember(dst => dst.AmountAuthorised, opt => opt.Ignore())
                .ForMember(dst => dst.AuthorisationResult, opt => opt.MapFrom(src => src.ReversalAck.AuthorisationResult))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ReversalAck.MessageNumber))
                .ForMember(dst => dst.ReversalMessageReasonCode, opt => opt.Ignore())
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ReversalAck.TerminalId))
                .ForMember(dst => dst.TransactionCurrencyCode, opt => opt.Ignore())
            ;
        }
    }
}
