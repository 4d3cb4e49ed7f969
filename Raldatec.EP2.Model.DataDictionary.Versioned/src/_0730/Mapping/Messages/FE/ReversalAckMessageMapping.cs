/*
 * Registers AutoMapper maps between the unversioned reversal acknowledgement and the 0730 FE
 * message types, in both directions. Going to 0730, a wrapper message is built, and its inner
 * ReversalAck is produced by a second map from the same source object. Going back, the inner
 * fields are flattened onto the unversioned type.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using ReversalAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE.ReversalAck;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Messages.FE
{
    public static class ReversalAckMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<ReversalAck, ReversalAckMessage>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ReversalAck, opt => opt.MapFrom(src => src));

            mapperCfg.CreateMap<ReversalAck, _0730.Messages.FE.ReversalAck>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.AmountAuthorised,
                    opt =>
                    {
                        // When the reason is anything other than CancelReservation, the condition
                        // fails and AmountAuthorised keeps the destination's existing value,
                        // usually its default.
                        opt.Condition(src =>
                            src.ReversalMessageReasonCode == ReversalMessageReasonCode.CancelReservation);
                        opt.MapFrom(src => src.AmountAuthorised);
                    })
                .ForMember(dst => dst.TransactionCurrencyCode,
                    opt =>
                    {
                        // Same reason-code rule as AmountAuthorised, so amount and currency are
                        // either both copied or both skipped.
                        opt.Condition(src =>
                            src.ReversalMessageReasonCode == ReversalMessageReasonCode.CancelReservation);
                        opt.MapFrom(src => src.TransactionCurrencyCode);
                    });

            mapperCfg.CreateMap<ReversalAckMessage, ReversalAck>()
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ReversalAck.AcquirerId))
                .ForMember(dst => dst.AmountAuthorised, opt => opt.MapFrom(src => src.ReversalAck.AmountAuthorised))
                .ForMember(dst => dst.AuthorisationResult,
                    opt => opt.MapFrom(src => src.ReversalAck.AuthorisationResult))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ReversalAck.MessageNumber))
                .ForMember(dst => dst.ReversalMessageReasonCode, opt => opt.Ignore())
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ReversalAck.TerminalId))
                .ForMember(dst => dst.TransactionCurrencyCode,
                    opt => opt.MapFrom(src => src.ReversalAck.TransactionCurrencyCode));
        }
    }
}
