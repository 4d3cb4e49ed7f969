/*
 * Registers AutoMapper maps in both directions between the 0600 FE authorisation request message,
 * which wraps an inner AuthorisationRequest, and the flat unversioned AuthorisationRequest. Going
 * to unversioned, each field is read from the inner object, and many unversioned fields with no
 * 0600 source are ignored. AmountAuthorised and AmountOther go through AmountConverter with the
 * currency's decimal digits from CurrencyTable, but only when both the amount and
 * TransactionCurrencyCode have values; otherwise they stay null. Separate TransactionDate and
 * TransactionTime are merged into one TransactionDateTime. Going back, the wrapper map copies the
 * whole flat object into its AuthorisationRequest member, which relies on the last map here.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using Raldatec.Common.AmountLibrary.Resources;

using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Messages.FE
{
	/// <summary>
	/// Provides a means to interpret the configuration of AutoMapper
	/// to enable mapping between Unversioned and 0600.
	/// </summary>
	public static class AuthorisationRequestMessageMapping
	{
		/// <summary>
		/// Register Ep2 Message mappings in AutoMapper configuration
		/// </summary>
		/// <param name="mapperCfg">MapperConfigurationExpression</param>
		/// <param name="ep2DateTimeConverter">Ep2DateTimeConverter</param>
		/// <returns>void</returns>
		public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
		{
			// Versioned to Unversioned
			mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.FE.AuthorisationRequestMessage,
					Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE.AuthorisationRequest>()
				.ForMember(dst => dst.Ep2SpecVersion,
					opt => opt.MapFrom(src => src.Ep2SpecVersion))
				.ForMember(dst => dst.MessageNumber,
					opt => opt.MapFrom(src => src.AuthorisationRequest.MessageNumber))
				.ForMember(dst => dst.Ep2Extensions,
					opt => opt.MapFrom(src => src.AuthorisationRequest.Ep2Extensions))
				.ForMember(dst => dst.AcquirerId,
					opt => opt.MapFrom(src => src.AuthorisationRequest.AcquirerId))
				.ForMember(dst => dst.AdditionalInfo,
					opt => opt.Ignore())
				.ForMember(dst => dst.AmountAuthorised,
					opt => opt.MapFrom(src => src.AuthorisationRequest.AmountAuthorised.HasValue &&
						src.AuthorisationRequest.TransactionCurrencyCode.HasValue ?
							AmountConverter.Convert(
								src.AuthorisationRequest.AmountAuthorised,
								src.AuthorisationRequest.TransactionCurrencyCode,
								(byte)CurrencyTable.GetCurrency((int)src.AuthorisationRequest.TransactionCurrencyCode.Value).DecimalDigits) : null))
				.ForMember(dst => dst.AmountOther,
					opt => opt.MapFrom(src => src.AuthorisationRequest.AmountOther.HasValue &&
						src.AuthorisationRequest.TransactionCurrencyCode.HasValue ?
							AmountConverter.Convert(
								src.AuthorisationRequest.AmountOther,
								src.AuthorisationRequest.TransactionCurrencyCode,
								(byte)CurrencyTable.GetCurrency((int)src.AuthorisationRequest.TransactionCurrencyCode.Value).DecimalDigits) : null))
				.ForMember(dst => dst.ApplicationCryptogram,
					opt => opt.MapFrom(src => src.AuthorisationRequest.ApplicationCryptogram))
				.ForMember(dst => dst.ApplicationEffectiveDate,
					opt => opt.MapFrom(src => src.AuthorisationRequest.ApplicationEffectiveDate))
				.ForMember(dst => dst.Aid,
					opt => opt.MapFrom(src => src.AuthorisationRequest.Aid))
				.ForMember(dst => dst.ApplicationInterchangeProfile,
					opt => opt.MapFrom(src => src.AuthorisationRequest.ApplicationInterchangeProfile))
				.ForMember(dst => dst.ApplicationPanSequenceNumber,
					opt => opt.MapFrom(src => src.AuthorisationRequest.ApplicationPanSequenceNumber))
				.ForMember(dst => dst.ApplicationPan,
					opt => opt.MapFrom(src => src.AuthorisationRequest.ApplicationPan))
				.ForMember(dst => dst.ApplicationTransactionCounter,
					opt => opt.MapFrom(src => src.AuthorisationRequest.ApplicationTransactionCounter))
				.ForMember(dst => dst.AsrpData,
					opt => opt.Ignore())
				.ForMember(dst => dst.AuthorisationCode,
					opt => opt.MapFrom(src => src.AuthorisationRequest.AuthorisationCode))
				.ForMember(dst => dst.AuthorisationMessageReasonCode,
					opt => opt.Ignore())
				.ForMember(dst => dst.AutomatedAddressVerification,
					opt => opt.MapFrom(src => src.AuthorisationRequest.AutomatedAddressVerification))
				.ForMember(dst => dst.CardVerificationCode2,
					opt => opt.MapFrom(src => src.AuthorisationRequest.CardVerificationCode2))
				.ForMember(dst => dst.ContactlessCustomerExclusiveData,
					opt => opt.MapFrom(src => src.AuthorisationRequest.ContactlessCustomerExclusiveData))
				.ForMember(dst => dst.ContactlessFormFactorIndicator,
					opt => opt.MapFrom(src => src.AuthorisationRequest.ContactlessFormFactorIndicator))
				.ForMember(dst => dst.ContactlessKernelId,
					opt => opt.Ignore())
				.ForMember(dst => dst.ContactlessTerminalCapabilities,
					opt => opt.MapFrom(src => src.AuthorisationRequest.ContactlessTerminalCapabilities))
				.ForMember(dst => dst.ContactlessThirdPartyData,
					opt => opt.MapFrom(src => src.AuthorisationRequest.ContactlessThirdPartyData))
				.ForMember(dst => dst.CryptogramInformationData,
					opt => opt.MapFrom(src => src.AuthorisationRequest.CryptogramInformationData))
				.ForMember(dst => dst.CustomerData,
					opt => opt.Ignore())
				.ForMember(dst => dst.CardholderVerificationMethodResults,
					opt => opt.MapFrom(src => src.AuthorisationRequest.CardholderVerificationMethodResults))
				.ForMember(dst => dst.DeferredTransactionDateTime,
					opt => opt.Ignore())
				.ForMember(dst => dst.DeferredTransactionSequenceCounter,
					opt => opt.Ignore())
				.ForMember(dst => dst.DSTransactionId,
					opt => opt.Ignore())
				.ForMember(dst => dst.EncipheredPin,
					opt => opt.MapFrom(src => src.AuthorisationRequest.EncipheredPin))
				.ForMember(dst => dst.InstallmentFlag,
					opt => opt.Ignore())
				.ForMember(dst => dst.IsDeferred,
					opt => opt.Ignore())
				.ForMember(dst => dst.IssuerApplicationData,
					opt => opt.MapFrom(src => src.AuthorisationRequest.IssuerApplicationData))
				.ForMember(dst => dst.NewEncipheredPin,
					opt => opt.Ignore())
				.ForMember(dst => dst.OriginalSchemeTransactionIdentifier,
					opt => opt.Ignore())
				.ForMember(dst => dst.OriginalTransactionReferenceNumber,
					opt => opt.Ignore())
				.ForMember(dst => dst.OriginalTransactionSequenceCounter,
					opt => opt.Ignore())
				.ForMember(dst => dst.PartialApprovalFlag,
					opt => opt.Ignore())
				.ForMember(dst => dst.PaymentAccountReference,
					opt => opt.Ignore())
				.ForMember(dst => dst.PetrolPosdData,
					opt => opt.Ignore())
				.ForMember(dst => dst.PosEntryMode,
					opt => opt
					.MapFrom(src => src.AuthorisationRequest.PosEntryMode))
				.ForMember(dst => dst.ScaExemptionIndicator,
					opt => opt.Ignore())
				.ForMember(dst => dst.ServiceCode,
					opt => opt.MapFrom(src => src.AuthorisationRequest.ServiceCode))
				.ForMember(dst => dst.RestrictionsPerAid,
					opt => opt.Ignore())
				.ForMember(dst => dst.TerminalId,
					opt => opt.MapFrom(src => src.AuthorisationRequest.TerminalId))
				.ForMember(dst => dst.TerminalVerificationResults,
					opt => opt.MapFrom(src => src.AuthorisationRequest.TerminalVerificationResults))
				.ForMember(dst => dst.SessionKeyCryptogram,
					opt => opt.Ignore())
				.ForMember(dst => dst.TokenCryptogram,
					opt => opt.Ignore())
				.ForMember(dst => dst.TokenRequestorId,
					opt => opt.Ignore())
				.ForMember(dst => dst.Track2Data,
					opt => opt.MapFrom(src => src.AuthorisationRequest.Track2Data))
				.ForMember(dst => dst.Track2EquivalentData,
					opt => opt.MapFrom(src => src.AuthorisationRequest.Track2EquivalentData))
				.ForMember(dst => dst.Track3Data,
					opt => opt.MapFrom(src => src.AuthorisationRequest.Track3Data))
				.ForMember(dst => dst.TransactionDateTime,
					opt => opt.MapFrom(src => ep2DateTimeConverter.Convert(
						src.AuthorisationRequest.TransactionDate,
						src.AuthorisationRequest.TransactionTime)))
				.ForMember(dst => dst.TransactionReasonCode,
					opt => opt.Ignore())
				.ForMember(dst => dst.TransactionReferenceNumber,
					opt => opt.MapFrom(src => src.AuthorisationRequest.TransactionReferenceNumber))
				.ForMember(dst => dst.TransactionSequenceCounter,
					opt => opt.MapFrom(src => src.AuthorisationRequest.TransactionSequenceCounter))
				.ForMember(dst => dst.TransactionTypeExtension,
					opt => opt.MapFrom(src => src.AuthorisationRequest.TransactionTypeExtension))
				.ForMember(dst => dst.UnpredictableNumber,
					opt => opt.MapFrom(src => src.AuthorisationRequest.UnpredictableNumber))
				.ForMember(dst => dst.Wallet,
					opt => opt.Ignore())
				.ForMember(dst => dst.OriginalDataElements,
					opt => opt.MapFrom(src => src.AuthorisationRequest.OriginalDataElements))
				.ForMember(dst => dst.ApplicationExpirationDate,
					opt => opt.MapFrom(src => src.AuthorisationRequest.ApplicationExpirationDate))
				.ForMember(dst => dst.AmericanExpressVerificationValue,
					opt => opt.MapFrom(src => src.AuthorisationRequest.AmericanExpressVerificationValue))
				.ForMember(dst => dst.CardholderAuthenticationAttempt,
					opt => opt.MapFrom(src => src.AuthorisationRequest.CardholderAuthenticationAttempt))
				.ForMember(dst => dst.CardholderAuthenticationVerificationValue,
					opt => opt.MapFrom(src => src.AuthorisationRequest.CardholderAuthenticationVerificationValue))
				.ForMember(dst => dst.XID,
					opt => opt.MapFrom(src => src.AuthorisationRequest.XID))
				.ForMember(dst => dst.InAppFlag,
					opt => opt.Ignore())
				.ForMember(dst => dst.WalletProvider,
					opt => opt.Ignore())
				.ForMember(dst => dst.PosTerminalLocation,
					opt => opt.Ignore())
				.ForMember(dst => dst.ElectronicCommerceIndicator,
					opt => opt.MapFrom(src => src.AuthorisationRequest.ElectronicCommerceIndicator))
				.ForMember(dst => dst.UniversalCardholderAuthenticationField,
					opt => opt.MapFrom(src => src.AuthorisationRequest.UniversalCardholderAuthenticationField))
				.ForMember(dst => dst.ECommerceCardNumber,
					opt => opt.MapFrom(src => src.AuthorisationRequest.ECommerceCardNumber))
				.ForMember(dst => dst.ECommerceChallenge,
					opt => opt.MapFrom(src => src.AuthorisationRequest.ECommerceChallenge))
				.ForMember(dst => dst.ECommerceOneTimePassword,
					opt => opt.MapFrom(src => src.AuthorisationRequest.ECommerceOneTimePassword))
				.ForMember(dst => dst.PartialPurchaseCounter,
					opt => opt.Ignore())
				.ForMember(dst => dst.PartialPurchaseFinalFlag,
					opt => opt.Ignore())
				.ForMember(dst => dst.Version3DSecure,
					opt => opt.Ignore());

			// Unversioned to Versioned
			mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE.AuthorisationRequest, Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.FE.AuthorisationRequestMessage>()
				.ForMember(dst => dst.ParentContainer,
					opt => opt.Ignore())
				.ForMember(dst => dst.Ep2Extensions,
					opt => opt.Ignore())
				.ForMember(dst => dst.AuthorisationRequest,
					opt => opt.MapFrom(src => src));

			// This map fills the wrapper's AuthorisationRequest member through the earlier
			// MapFrom(src => src); inner members not listed here are matched by name under
			// AutoMapper's conventions. It reverses the special cases of the first map. The single
			// TransactionCurrencyCode is taken only from AmountAuthorised.CurrencyCode, so
			// AmountOther's own currency code is never used for it. TransactionDateTime is split
			// into TransactionDate and TransactionTime by the same ep2DateTimeConverter instance
			// that merges them in the other direction. The lambdas capture that instance, so it is
			// used each time a mapping runs, not only while this method registers the maps.
			mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE.AuthorisationRequest, Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.FE.AuthorisationRequest>()
				.ForMember(dst => dst.ParentContainer,
					opt => opt.Ignore())
				.ForMember(dst => dst.AutomatedAddressVerification,
					opt => opt.MapFrom(src => src.AutomatedAddressVerification))
				.ForMember(dst => dst.TransactionCurrencyCode,
					opt => opt.MapFrom(src => src.AmountAuthorised.CurrencyCode))
				.ForMember(dst => dst.TransactionDate,
					opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime)))
				.ForMember(dst => dst.TransactionTime,
					opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime)));
		}
	}
}
