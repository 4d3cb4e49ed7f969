/*
 * Registers AutoMapper maps that convert a reversal acknowledgement between the unversioned model
 * and the 0510 versioned message, in both directions. The versioned message wraps an inner
 * ReversalAck. When mapping to it, the whole flat object feeds that inner member. When mapping
 * back, the inner member's fields are lifted to the flat type.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Messages.FE
{
    /// <summary>
    /// Auto mapper configuration
    /// </summary>
    public static class ReversalAckMessageMapping
    {
        /// <summary>
        /// Creates the map.
        /// </summary>
        /// <param name="mapperCfg">The mapper CFG.</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // The parent link and extensions stay unset. Passing the source itself to the inner
            // ReversalAck relies on the next map to fill it.
            mapperCfg.CreateMap<Unversioned.Messages.FE.ReversalAck, Versioned._0510.Messages.FE.ReversalAckMessage>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ReversalAck, opt => opt.MapFrom(y => y));
            mapperCfg.CreateMap<Unversioned.Messages.FE.ReversalAck, Versioned._0510.Messages.FE.ReversalAck>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
            // The amount, reason code and currency are ignored, so they keep their defaults after
            // the reverse mapping.
            mapperCfg.CreateMap<Versioned._0510.Messages.FE.ReversalAckMessage, Unversioned.Messages.FE.ReversalAck>()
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
