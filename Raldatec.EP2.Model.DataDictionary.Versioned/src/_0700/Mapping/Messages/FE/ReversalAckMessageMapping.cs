/*
 * Registers the AutoMapper maps between the unversioned FE reversal acknowledgement and the 0700
 * types, in both directions. Toward 0700, the outer message map copies the whole source into its
 * nested ReversalAck member, and AutoMapper fills that member with the second map. The reverse map
 * flattens the nested ReversalAck back onto the unversioned object.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Messages.FE
{
    public static class ReversalAckMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // The outer map needs the next map to be registered in the same configuration to fill
            // ReversalAck.
            mapperCfg.CreateMap<Unversioned.Messages.FE.ReversalAck, _0700.Messages.FE.ReversalAckMessage>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ReversalAck, opt => opt.MapFrom(y => y));

            mapperCfg.CreateMap<Unversioned.Messages.FE.ReversalAck, _0700.Messages.FE.ReversalAck>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.AmountAuthorised, opt => {
                    // Amount and currency are copied only when the reason is CancelReservation;
                    // for any other reason these members keep their defaults.
                    opt.Condition(src => src.ReversalMessageReasonCode == DataDictionary.Unversioned.DataElements.ReversalMessageReasonCode.CancelReservation);
                    opt.MapFrom(src => src.AmountAuthorised);
                })
                .ForMember(x => x.TransactionCurrencyCode, opt => {
                    opt.Condition(src => src.ReversalMessageReasonCode == DataDictionary.Unversioned.DataElements.ReversalMessageReasonCode.CancelReservation);
                    opt.MapFrom(src => src.TransactionCurrencyCode);
                });

            // ReversalMessageReasonCode is ignored, so mapping back leaves it at its default
            // rather than restoring the original reason.
            mapperCfg.CreateMap<_0700.Messages.FE.ReversalAckMessage, Unversioned.Messages.FE.ReversalAck>()
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ReversalAck.AcquirerId))
                .ForMember(dst => dst.AmountAuthorised, opt => opt.MapFrom(src => src.ReversalAck.AmountAuthorised))
                .ForMember(dst => dst.AuthorisationResult, opt => opt.MapFrom(src => src.ReversalAck.AuthorisationResult))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ReversalAck.MessageNumber))
                .ForMember(dst => dst.ReversalMessageReasonCode, opt => opt.Ignore())
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ReversalAck.TerminalId))
                .ForMember(dst => dst.TransactionCurrencyCode, opt => opt.MapFrom(src => src.ReversalAck.TransactionCurrencyCode));
        }
    }
}
