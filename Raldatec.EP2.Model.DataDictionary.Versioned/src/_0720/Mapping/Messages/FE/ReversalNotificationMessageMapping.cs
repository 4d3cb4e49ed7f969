/*
 * Registers AutoMapper maps in both directions between the 0720 versioned reversal notification
 * message and the flat unversioned ReversalNotification. Going to the unversioned model, fields
 * are read from the message's nested ReversalNotification element. The separate date and time are
 * also merged into one TransactionDateTime by the shared converter. Going back, the whole
 * unversioned object is mapped into that nested element through the third map, which splits
 * TransactionDateTime into date and time again. The wrapper's ParentContainer and its own
 * Ep2Extensions are left unset in that direction.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Messages.FE
{
	using AutoMapper;
	using AutoMapper.Configuration;
	using DataDictionary.Versioned.Mapping.Converter;
	using DataDictionary.Unversioned;
	using DataDictionary.Unversioned.Messages.FE;
	using DataDictionary.Versioned._0720.Container;
	using DataDictionary.Versioned._0720.Messages.FE;

	/// <summary>
	/// Holds no state; its only job is adding these maps to a configuration that the caller
	/// supplies.
	/// </summary>
	public static class ReversalNotificationMessageMapping
	{
		/// <summary>
		/// Call this before the mapper is built from mapperCfg. The converter is captured by the
		/// lambdas and runs each time a map executes, not at registration. The second map needs the
		/// third map in the same configuration, because MapFrom(src =&gt; src) makes AutoMapper
		/// find a map from the unversioned type to the versioned nested type.
		/// </summary>
		public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
		{
			// Mapping ReversalNotificationMessage (Versioned) -> ReversalNotification (Unversioned)
			mapperCfg.CreateMap<ReversalNotificationMessage, Unversioned.Messages.FE.ReversalNotification>()
					 .ForMember(dst => dst.Ep2SpecVersion, 													opt => opt.MapFrom(src => src.Ep2SpecVersion))
					 .ForMember(dst => dst.MessageNumber, 														opt => opt.MapFrom(src => src.ReversalNotification.MessageNumber))
					 .ForMember(dst => dst.Ep2Extensions, 														opt => opt.MapFrom(src => src.ReversalNotification.Ep2Extensions))
					 .ForMember(dst => dst.AcquirerId, 															opt => opt.MapFrom(src => src.ReversalNotification.AcquirerId))
					 .ForMember(dst => dst.Aid, 																opt => opt.MapFrom(src => src.ReversalNotification.Aid))
					 .ForMember(dst => dst.AuthorisationResponseCode, 											opt => opt.MapFrom(src => src.ReversalNotification.AuthorisationResponseCode))
					 .ForMember(dst => dst.ContactlessKernelId,													opt => opt.MapFrom(src => src.ReversalNotification.ContactlessKernelId))
					 .ForMember(dst => dst.OriginalDataElements,												opt => opt.MapFrom(src => src.ReversalNotification.OriginalDataElements))
					 .ForMember(dst => dst.ReversalMessageReasonCode,											opt => opt.MapFrom(src => src.ReversalNotification.ReversalMessageReasonCode))
					 .ForMember(dst => dst.TerminalId,															opt => opt.MapFrom(src => src.ReversalNotification.TerminalId))
					 .ForMember(dst => dst.TransactionDateTime,													opt => opt.MapFrom(src => ep2DateTimeConverter.Convert(src.ReversalNotification.TransactionDate, src.ReversalNotification.TransactionTime)))
					 .ForMember(dst => dst.TransactionReferenceNumber, 											opt => opt.MapFrom(src => src.ReversalNotification.TransactionReferenceNumber))
					 .ForMember(dst => dst.TransactionSequenceCounter,											opt => opt.MapFrom(src => src.ReversalNotification.TransactionSequenceCounter));

			// Mapping ReversalNotification (Unversioned) -> ReversalNotificationMessage (Versioned)
			mapperCfg.CreateMap<Unversioned.Messages.FE.ReversalNotification, ReversalNotificationMessage>()
					 .ForMember(dst => dst.ParentContainer, 	opt => opt.Ignore())
					 .ForMember(dst => dst.Ep2Extensions, 		opt => opt.Ignore())
					 .ForMember(dst => dst.ReversalNotification, 	opt => opt.MapFrom(src => src));

			// Mapping ReversalNotification (Unversioned) -> ReversalNotification (Versioned)
			mapperCfg.CreateMap<Unversioned.Messages.FE.ReversalNotification, Versioned._0720.Messages.FE.ReversalNotification>()
					 .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
					 .ForMember(dst => dst.TransactionDate, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime)))
					 .ForMember(dst => dst.TransactionTime, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime)));
		}
	}
}
