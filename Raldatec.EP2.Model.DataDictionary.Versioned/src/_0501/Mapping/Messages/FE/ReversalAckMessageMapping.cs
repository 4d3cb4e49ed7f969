/*
 * Registers AutoMapper maps that turn the unversioned ReversalAck into the versioned
 * ReversalAckMessage wrapper and its nested ReversalAck, and back again. The caller passes in a
 * shared configuration expression, so these maps must be added before the mapper is built.
 */
using AutoMapper;
using AutoMapper.Configuration;

using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Messages.FE
{
    public static class ReversalAckMessageMapping
    {
        /// <summary>
        /// Creates all maps for ReversalAckMessage related entities
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // The wrapper's ReversalAck member takes the whole source object, which AutoMapper
            // converts through the map defined next. The container and extension members are left
            // out of mapping.
            mapperCfg.CreateMap<Unversioned.Messages.FE.ReversalAck, ReversalAckMessage>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ReversalAck, opt => opt.MapFrom(y => y));
            mapperCfg.CreateMap<Unversioned.Messages.FE.ReversalAck, ReversalAck>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
            // Flattens the nested ReversalAck back onto the unversioned type. AmountAuthorised,
            // ReversalMessageReasonCode and TransactionCurrencyCode are ignored, so this map
            // leaves them unset.
            mapperCfg.CreateMap<ReversalAckMessage, Unversioned.Messages.FE.ReversalAck>()
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ReversalAck.AcquirerId))
                .ForMember(dst => dst.AmountAuthorised, opt => opt.Ignore())
                .ForMember(dst => dst.AuthorisationResult, opt => opt.MapFrom(src => src.ReversalAck.AuthorisationResult))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ReversalAck.MessageNumber))
                .ForMember(dst => dst.ReversalMessageReasonCode, opt => opt.Ignore())
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ReversalAck.TerminalId))
                .ForMember(dst => dst.TransactionCurrencyCode, opt => opt.Ignore());
        }
    }
}
