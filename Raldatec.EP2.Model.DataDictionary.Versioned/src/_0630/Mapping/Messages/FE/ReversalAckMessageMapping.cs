/*
 * Registers AutoMapper maps that convert an unversioned FE reversal acknowledgement to the 0630
 * versioned message and back. Going out, the outer message map hands the whole source to the inner
 * ReversalAck map, which fills the fields of the versioned body. Coming back, the inner body's
 * fields are flattened onto the unversioned object. CreateMap must be called on the configuration
 * before a mapper is built from it, and both outward maps must be registered together for the
 * nested mapping to resolve.
 */
using AutoMapper;
using AutoMapper.Configuration;

using UnversionedDataElements = Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using UnversionedMessages = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages;
using VersionedCommon = Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Ep2Message = Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Messages.FE
{
    public static class ReversalAckMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // ParentContainer and Ep2Extensions are left unset here rather than taken from the
            // flat source.
            mapperCfg.CreateMap<UnversionedMessages.FE.ReversalAck, Ep2Message.FE.ReversalAckMessage>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ReversalAck, opt => {
                    // Mapping the whole source object makes AutoMapper use the inner ReversalAck
                    // map below to build the nested body.
                    opt.MapFrom(x => x);
                });

            mapperCfg.CreateMap<UnversionedMessages.FE.ReversalAck, Ep2Message.FE.ReversalAck>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.AmountAuthorised, opt =>
                {
                    // For any reason code other than CancelReservation the amount is skipped, so
                    // the destination keeps whatever value it was constructed with.
                    opt.Condition(src => src.ReversalMessageReasonCode == UnversionedDataElements.ReversalMessageReasonCode.CancelReservation);
                    opt.MapFrom(src => src.AmountAuthorised);
                })
                .ForMember(x => x.TransactionCurrencyCode, opt =>
                {
                    opt.Condition(src => src.ReversalMessageReasonCode == UnversionedDataElements.ReversalMessageReasonCode.CancelReservation);
                    opt.MapFrom(src => src.TransactionCurrencyCode);
                });
                
            // The versioned body carries no reason code, so ReversalMessageReasonCode is ignored
            // and stays at its default after mapping back.
            mapperCfg.CreateMap<Ep2Message.FE.ReversalAckMessage, UnversionedMessages.FE.ReversalAck>()
                .ForMember(dst => dst.AcquirerId, opt => {
                    opt.MapFrom(src => src.ReversalAck.AcquirerId);
                })
                .ForMember(dst => dst.AmountAuthorised, opt =>
                {
                    opt.MapFrom(src => src.ReversalAck.AmountAuthorised);
                })
                .ForMember(dst => dst.AuthorisationResult, opt =>
                {
                    opt.MapFrom(src => src.ReversalAck.AuthorisationResult);
                })
                .ForMember(dst => dst.MessageNumber, opt =>
                {
                    opt.MapFrom(src => src.ReversalAck.MessageNumber);
                })
                .ForMember(dst => dst.ReversalMessageReasonCode, opt => opt.Ignore())
                .ForMember(dst => dst.TerminalId, opt =>
                {
                    opt.MapFrom(src => src.ReversalAck.TerminalId);
                })
                .ForMember(dst => dst.TransactionCurrencyCode, opt =>
                {
                    opt.MapFrom(src => src.ReversalAck.TransactionCurrencyCode);
                });
        }
    }
}
