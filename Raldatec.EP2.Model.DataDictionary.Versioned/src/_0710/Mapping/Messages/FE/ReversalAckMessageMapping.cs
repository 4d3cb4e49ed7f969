/*
 * Registers AutoMapper maps in both directions between the unversioned reversal acknowledgement
 * and its 0710 versioned form. Going to the versioned form, the outer wrapper's ReversalAck member
 * is filled from the whole source, which uses the second map to build the inner element.
 * ParentContainer and Ep2Extensions are left unset on both. Going back, the fields nested under
 * ReversalAck are flattened onto the unversioned message.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Messages.FE
{
    using Messages = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages;
    public static class ReversalAckMessageMapping
    {
        /// <summary>
        /// Adds maps to the given configuration only, so it has to run before the mapper is built
        /// from that configuration.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            #region Unversioned (latest) message <=> Versioned (oldest common) message

            // Latest message mapping is straight forward as it's a subset of the versioned (0710) message
            mapperCfg.CreateMap<Unversioned.Messages.FE.ReversalAck,
                Messages.FE.ReversalAckMessage>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ReversalAck, opt => opt.MapFrom(src => src));
            
            mapperCfg.CreateMap<Unversioned.Messages.FE.ReversalAck,
                    Messages.FE.ReversalAck>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.AmountAuthorised,
                    opt =>
                    {
                        // For any reason code other than CancelReservation, AmountAuthorised is
                        // skipped and keeps its default or existing value.
                        opt.Condition(src => src.ReversalMessageReasonCode == Unversioned.DataElements.ReversalMessageReasonCode.CancelReservation);
                        opt.MapFrom(src => src.AmountAuthorised);
                    })
                .ForMember(dst => dst.TransactionCurrencyCode,
                    opt =>
                    {
                        // Uses the same test as AmountAuthorised, so the amount and its currency
                        // are either both copied or both skipped.
                        opt.Condition(src => src.ReversalMessageReasonCode == Unversioned.DataElements.ReversalMessageReasonCode.CancelReservation);
                        opt.MapFrom(src => src.TransactionCurrencyCode);
                    });
            
            // ReversalMessageReasonCode is ignored here, so after a round trip it holds the
            // destination's default or existing value, not the original code.
            mapperCfg.CreateMap<Messages.FE.ReversalAckMessage,
                    Unversioned.Messages.FE.ReversalAck>()
                .ForMember(dst => dst.AcquirerId, 
                    opt => opt.MapFrom(src => src.ReversalAck.AcquirerId))
                .ForMember(dst => dst.AmountAuthorised,
                    opt => opt.MapFrom(src => src.ReversalAck.AmountAuthorised))
                .ForMember(dst => dst.AuthorisationResult,
                    opt => opt.MapFrom(src => src.ReversalAck.AuthorisationResult))
                .ForMember(dst => dst.MessageNumber,
                    opt => opt.MapFrom(src => src.ReversalAck.MessageNumber))
                .ForMember(dst => dst.ReversalMessageReasonCode, 
                    opt => opt.Ignore())
                .ForMember(dst => dst.TerminalId,
                    opt => opt.MapFrom(src => src.ReversalAck.TerminalId))
                .ForMember(dst => dst.TransactionCurrencyCode,
                    opt => opt.MapFrom(src => src.ReversalAck.TransactionCurrencyCode));

            #endregion
        }
    }
}
