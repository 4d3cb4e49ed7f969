/*
 * Registers AutoMapper maps that convert the unversioned reversal acknowledgement to the 0720
 * versioned message and back. Going out, the whole source is wrapped as the message's inner
 * record, and the second map builds that record. Container and extension members are left unset.
 * Coming back, the inner record's fields are flattened onto the unversioned type.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using ReversalAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE.ReversalAck;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Messages.FE
{
    public static class ReversalAckMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<ReversalAck, ReversalAckMessage>()
                 .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                 .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                 .ForMember(dst => dst.ReversalAck, opt => opt.MapFrom(src => src));

            mapperCfg.CreateMap<ReversalAck, Versioned._0720.Messages.FE.ReversalAck>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.AmountAuthorised, opt =>
                {
                    // Amount and currency are copied only when the reason code is
                    // CancelReservation. For any other reason, both members keep the destination's
                    // existing value, which is the default on a newly created record.
                    opt.Condition(src => src.ReversalMessageReasonCode == ReversalMessageReasonCode.CancelReservation);
                    opt.MapFrom(src => src.AmountAuthorised);
                })
                .ForMember(dst => dst.TransactionCurrencyCode, opt =>
                {
                    opt.Condition(src => src.ReversalMessageReasonCode == ReversalMessageReasonCode.CancelReservation);
                    opt.MapFrom(src => src.TransactionCurrencyCode);
                });

            mapperCfg.CreateMap<Versioned._0720.Messages.FE.ReversalAckMessage, ReversalAck>()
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
