/*
 * Registers AutoMapper maps between the unversioned FE ReversalAck and the 0531 ReversalAckMessage
 * wrapper with its inner ReversalAck. Going forward, the whole source object feeds the wrapper's
 * ReversalAck member, and going back, fields are read from that inner object.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.FE;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.FE
{
    public static class ReversalAckMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // ParentContainer and Ep2Extensions are ignored, so they stay unset on the new
            // message. MapFrom(y => y) passes the entire source to the inner-member map.
            mapperCfg.CreateMap<Model.DataDictionary.Unversioned.Messages.FE.ReversalAck, ReversalAckMessage>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ReversalAck, opt => opt.MapFrom(y => y));
            // The MapFrom above relies on this map to build the inner ReversalAck.
            mapperCfg.CreateMap<Model.DataDictionary.Unversioned.Messages.FE.ReversalAck, Model.DataDictionary.Versioned._0531.Messages.FE.ReversalAck>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
            //
            // reversal ack
            //
            mapperCfg.CreateMap<Model.DataDictionary.Versioned._0531.Messages.FE.ReversalAckMessage, Model.DataDictionary.Unversioned.Messages.FE.ReversalAck>()
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ReversalAck.TerminalId))
                .ForMember(dst => dst.AuthorisationResult, opt => opt.MapFrom(src => src.ReversalAck.AuthorisationResult))
                .ForMember(dst => dst.ReversalMessageReasonCode, opt => opt.Ignore())
                .ForMember(dst => dst.AmountAuthorised, opt => opt.Ignore())
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ReversalAck.AcquirerId))
                .ForMember(dst => dst.TransactionCurrencyCode, opt => opt.Ignore())
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ReversalAck.MessageNumber));
        }
    }
}
