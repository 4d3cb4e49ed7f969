/*
 * Registers two AutoMapper maps for a financial batch record, converting between the versioned
 * BatchDataFinancial container and the unversioned model in both directions. The versioned
 * container stores the date and the time separately, while the unversioned model holds a single
 * TransactionDateTime, so each direction goes through the same Ep2DateTimeConverter to join or
 * split that value. Both maps only take effect in mappers built from the configuration after
 * CreateMap has run.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Container
{
	#region using Directives

	using AutoMapper;
	using AutoMapper.Configuration;

	using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
	using Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container;

	using Amount = Raldatec.EP2.Model.DataDictionary.Unversioned.Amount;
	using ISubmission = Raldatec.EP2.Model.DataDictionary.Unversioned.Interfaces.ISubmission;
	
	#endregion

	/// <summary>
	/// Holds no state of its own; everything it sets up goes into the configuration expression
	/// passed in.
	/// </summary>
	public static class BatchDataFinancialMapping
	{
		/// <summary>
		/// Adds both maps to mapperCfg, so a null mapperCfg fails at the first CreateMap call. The
		/// one ep2DateTimeConverter instance is captured by the lambdas and later used by every
		/// mapping in both directions.
		/// </summary>
		public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
		{
			// The versioned-to-unversioned map. Only the two amounts and the date-time are
			// computed here. Every member set to Ignore keeps its default value and is not
			// reported as unmapped if the configuration is validated. For both amounts the ternary
			// returns null when the source value is empty, and only then is the currency table
			// skipped. Otherwise, the currency's DecimalDigits is looked up from
			// TransactionCurrencyCode, cast to byte and handed to AmountConverter with the raw
			// value.
			mapperCfg.CreateMap<BatchDataFinancial, ISubmission>()
				.ForMember(dst => dst.AdditionalInfo, opt => opt.Ignore())
				.ForMember(dst => dst.AmountAuthorised, opt => opt.MapFrom(src => src.AmountAuthorised.HasValue ? Converter.AmountConverter.Convert(src.AmountAuthorised, src.TransactionCurrencyCode, (byte)Raldatec.Common.AmountLibrary.Resources.CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits) : null))
				.ForMember(dst => dst.AmountOther, opt => opt.Ignore())
				.ForMember(dst => dst.AmountRemaining, opt => opt.Ignore())
				.ForMember(dst => dst.AmountTip, opt => opt.Ignore())
				.ForMember(dst => dst.AsrpData, opt => opt.Ignore())
				.ForMember(dst => dst.ContactlessCustomerExclusiveData, opt => opt.Ignore())
				.ForMember(dst => dst.ContactlessFormFactorIndicator, opt => opt.Ignore())
				.ForMember(dst => dst.ContactlessKernelId, opt => opt.Ignore())
				.ForMember(dst => dst.ContactlessTerminalCapabilities, opt => opt.Ignore())
				.ForMember(dst => dst.ContactlessThirdPartyData, opt => opt.Ignore())
				.ForMember(dst => dst.CustomerData, opt => opt.Ignore())
				.ForMember(dst => dst.DSTransactionId, opt => opt.Ignore())
				.ForMember(dst => dst.EncryptedApplicationExpirationDate, opt => opt.Ignore())
				.ForMember(dst => dst.InAppFlag, opt => opt.Ignore())
				.ForMember(dst => dst.Installment, opt => opt.Ignore())
				.ForMember(dst => dst.IssuerCountryCode, opt => opt.Ignore())
				.ForMember(dst => dst.OriginalReservationEmvData, opt => opt.Ignore())
				.ForMember(dst => dst.OriginalReservationData, opt => opt.Ignore())
				.ForMember(dst => dst.OriginalSchemeTransactionIdentifier, opt => opt.Ignore())
				.ForMember(dst => dst.OriginalTransactionData, opt => opt.Ignore())
				.ForMember(dst => dst.OriginalTransactionSequenceCounter, opt => opt.Ignore())
				.ForMember(dst => dst.PaymentAccountReference, opt => opt.Ignore())
				.ForMember(dst => dst.PetrolPosdData, opt => opt.Ignore())
				.ForMember(dst => dst.PosTerminalLocation, opt => opt.Ignore())
				.ForMember(dst => dst.RestrictionsPerAid, opt => opt.Ignore())
				.ForMember(dst => dst.SchemeTransactionIdentifier, opt => opt.Ignore())
				.ForMember(dst => dst.TransactionAmount, opt => opt.MapFrom(src => src.TransactionAmount.HasValue ? Converter.AmountConverter.Convert(src.TransactionAmount, src.TransactionCurrencyCode, (byte)Raldatec.Common.AmountLibrary.Resources.CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits) : null))
				.ForMember(dst => dst.TransactionDateTime, opt => opt.MapFrom(src => ep2DateTimeConverter.Convert(src.TransactionDate, src.TransactionTime)))
				.ForMember(dst => dst.TransactionReasonCode, opt => opt.Ignore())
				.ForMember(dst => dst.TokenCryptogram, opt => opt.Ignore())
				.ForMember(dst => dst.TokenRequestorId, opt => opt.Ignore())
				.ForMember(dst => dst.Wallet, opt => opt.Ignore())
				.ForMember(dst => dst.MerchantId, opt => opt.Ignore())
				.ForMember(dst => dst.WalletProvider, opt => opt.Ignore())
				.ForMember(dst => dst.BrandId, opt => opt.Ignore())
				.ForMember(dst => dst.PartialPurchaseCounter, opt => opt.Ignore())
				.ForMember(dst => dst.PartialPurchaseFinalFlag, opt => opt.Ignore())
				.ForMember(dst => dst.Version3DSecure, opt => opt.Ignore())
				.ForMember(dst => dst.IsDeferred, opt => opt.Ignore())
				.ForMember(dst => dst.DeferredAmountAuthorised, opt => opt.Ignore())
				.ForMember(dst => dst.DeferredTerminalId, opt => opt.Ignore())
				.ForMember(dst => dst.DeferredTransactionDateTime, opt => opt.Ignore())
				.ForMember(dst => dst.DeferredTransactionSequenceCounter, opt => opt.Ignore())
				.ForMember(dst => dst.DeferredSessionKeyCryptogram, opt => opt.Ignore())
				.ForMember(dst => dst.DeferredTrack2EqData, opt => opt.Ignore())
				.ForMember(dst => dst.DeferredTransactionReasonCode, opt => opt.Ignore());

			// The reverse map, from the unversioned model to the versioned container.
			// ParentContainer is ignored, so the mapped container is not linked to any parent by
			// this map. The single TransactionDateTime is split into separate date and time
			// members by two converter calls. Both TransactionAmount and TransactionCurrencyCode
			// are taken from the source's TransactionAmount.
			mapperCfg.CreateMap<Unversioned.Container.BatchDataFinancial, BatchDataFinancial>()
				.ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
				.ForMember(dest => dest.TransactionAmount, opt => opt.MapFrom(src => src.TransactionAmount))
				.ForMember(dest => dest.TransactionCurrencyCode, opt => opt.MapFrom(src => src.TransactionAmount))
				.ForMember(dest => dest.TransactionDate, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime)))
				.ForMember(dest => dest.TransactionTime, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime)));
		}
	}
}
