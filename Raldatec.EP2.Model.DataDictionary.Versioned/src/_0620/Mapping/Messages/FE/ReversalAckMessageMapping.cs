/*
 * Registers AutoMapper maps between the unversioned ReversalAck and the 0620 versioned types, in
 * both directions. Going to the versioned side takes two steps: the outer message map passes the
 * whole source to the inner ReversalAck map. Going back reads each field from the wrapped
 * ReversalAck onto the flat unversioned object.
 */
using Unversioned = Raldatec.EP2.Model.DataDictionary.Unversioned;
using Versioned = Raldatec.EP2.Model.DataDictionary.Versioned;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Messages.FE
{
    using Unversioned_ReversalAck = Unversioned.Messages.FE.ReversalAck;
    using Versioned_ReversalAck = Versioned._0620.Messages.FE.ReversalAck;
    using Versioned_ReversalAckMessage = Versioned._0620.Messages.FE.ReversalAckMessage;

    public static class ReversalAckMessageMapping
    {
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
        {
            // The outer message gets no parent or extensions here. MapFrom(y => y) hands the same
            // unversioned object to the map below, which fills the inner ReversalAck.
            mapperCfg.CreateMap<Unversioned_ReversalAck, Versioned_ReversalAckMessage>()
                     .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                     .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                     .ForMember(x => x.ReversalAck, opt => opt.MapFrom(y => y));

            mapperCfg.CreateMap<Unversioned_ReversalAck, Versioned_ReversalAck>()
                     .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                     .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                     .ForMember(x => x.AmountAuthorised, opt =>
                     {
                         // The amount is copied only when the reason code is CancelReservation.
                         // For any other code, the destination member is not assigned by this map.
                         opt.Condition((src) => src.ReversalMessageReasonCode == Unversioned.DataElements.ReversalMessageReasonCode.CancelReservation);
                         opt.MapFrom(src => src.AmountAuthorised);
                     })
                     .ForMember(x => x.TransactionCurrencyCode, opt =>
                     {
                         // The currency follows the same CancelReservation rule as the amount, so
                         // the two are either both set or both left unassigned.
                         opt.Condition((src) => src.ReversalMessageReasonCode == Unversioned.DataElements.ReversalMessageReasonCode.CancelReservation);
                         opt.MapFrom(src => src.TransactionCurrencyCode);
                     });

            // Each member comes from the nested ReversalAck. ReversalMessageReasonCode is ignored,
            // so this direction never sets it.
            mapperCfg.CreateMap<Versioned_ReversalAckMessage, Unversioned_ReversalAck>()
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
