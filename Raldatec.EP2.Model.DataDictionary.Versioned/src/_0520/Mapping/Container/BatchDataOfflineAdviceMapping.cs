/*
 * Registers two AutoMapper maps for the 0520 offline advice container of batch data: one turns it
 * into the version-independent ISubmission, and the other fills it from the unversioned container.
 * Both maps keep the shared Ep2DateTimeConverter. Going out, the separate date and time fields are
 * joined into one value; coming in, that value is split back into them. Outgoing amounts are built
 * by the amount converter using the currency's decimal digits. CreateMap must run on the
 * configuration before the mapper is built, because the maps only take effect then.
 */
using System;
using System.Text;
using Raldatec.Common.AmountLibrary.Resources;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Interfaces;
using Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Container
{
	/// <summary>
	/// Holds no state, and its one method works only on the configuration passed in.
	/// </summary>
	public static class BatchDataOfflineAdviceMapping
	{
		/// <summary>
		/// The converter is not called here. The lambdas keep it and call it each time an object is
		/// mapped, so it must stay usable for as long as the mapper lives.
		/// </summary>
		public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
		{
			// Each amount is converted only when the source holds a value; otherwise the target
			// amount is null and no currency lookup happens. The decimal digits come from the
			// currency table entry for the transaction currency code cast to int, then narrowed to
			// byte; for a currency listed with 2 digits, the byte 2 is passed. Every member marked
			// Ignore is left untouched by this map and skipped by configuration validation, while
			// members not named here are mapped by name.
			mapperCfg.CreateMap<_0520.Container.BatchDataOfflineAdvice, ISubmission>()
				.ForMember(dst => dst.AmountAuthorised, opt => opt.MapFrom(src => src.AmountAuthorised.HasValue
					? Converter.AmountConverter.Convert(src.AmountAuthorised, src.TransactionCurrencyCode, (byte) CurrencyTable.GetCurrency((int) src.TransactionCurrencyCode).DecimalDigits)
					: null))
				.ForMember(dst => dst.AsrpData, opt => opt.Ignore())
				.ForMember(dst => dst.TransactionAmount, opt => opt.MapFrom(src => src.TransactionAmount.HasValue
					? Converter.AmountConverter.Convert(src.TransactionAmount, src.TransactionCurrencyCode, (byte) CurrencyTable.GetCurrency((int) src.TransactionCurrencyCode).DecimalDigits)
					: null))
				.ForMember(dst => dst.TransactionDateTime, opt => opt.MapFrom(y => ep2DateTimeConverter.Convert(y.TransactionDate, y.TransactionTime)))
				.ForMember(dst => dst.ECommerceCardNumber, opt => opt.Ignore())
				.ForMember(dst => dst.ElectronicCommerceIndicator, opt => opt.Ignore())
				.ForMember(dst => dst.IssuerCountryCode, opt => opt.Ignore())
				.ForMember(dst => dst.Installment, opt => opt.Ignore())
				.ForMember(dst => dst.OriginalTransactionSequenceCounter, opt => opt.Ignore())
				.ForMember(dst => dst.PaymentAccountReference, opt => opt.Ignore())
				.ForMember(dst => dst.PetrolPosdData, opt => opt.Ignore())
				.ForMember(dst => dst.PosEntryMode, opt => opt.Ignore())
				.ForMember(dst => dst.AdditionalInfo, opt => opt.Ignore())
				.ForMember(dst => dst.AmountRemaining, opt => opt.Ignore())
				.ForMember(dst => dst.AmountTip, opt => opt.Ignore())
				.ForMember(dst => dst.ContactlessFormFactorIndicator, opt => opt.Ignore())
				.ForMember(dst => dst.ContactlessCustomerExclusiveData, opt => opt.Ignore())
				.ForMember(dst => dst.ContactlessKernelId, opt => opt.Ignore())
				.ForMember(dst => dst.ContactlessTerminalCapabilities, opt => opt.Ignore())
				.ForMember(dst => dst.ContactlessThirdPartyData, opt => opt.Ignore())
				.ForMember(dst => dst.DSTransactionId, opt => opt.Ignore())
				.ForMember(dst => dst.Wallet, opt => opt.Ignore())
				.ForMember(dst => dst.RestrictionsPerAid, opt => opt.Ignore())
				.ForMember(dst => dst.AmountOther, opt => opt.Ignore())
				.ForMember(dst => dst.OriginalReservationEmvData, opt => opt.Ignore())
				.ForMember(dst => dst.OriginalReservationData, opt => opt.Ignore())
				.ForMember(dst => dst.OriginalSchemeTransactionIdentifier, opt => opt.Ignore())
				.ForMember(dst => dst.OriginalTransactionData, opt => opt.Ignore())
				.ForMember(dst => dst.EncryptedApplicationExpirationDate, opt => opt.Ignore())
				.ForMember(dst => dst.InAppFlag, opt => opt.Ignore())
				.ForMember(dst => dst.WalletProvider, opt => opt.Ignore())
				.ForMember(dst => dst.PosTerminalLocation, opt => opt.Ignore())
				.ForMember(dst => dst.SchemeTransactionIdentifier, opt => opt.Ignore())
				.ForMember(dst => dst.TokenCryptogram, opt => opt.Ignore())
				.ForMember(dst => dst.TokenRequestorId, opt => opt.Ignore())
				.ForMember(dst => dst.MerchantId, opt => opt.Ignore())
				.ForMember(dst => dst.BrandId, opt => opt.Ignore())
				.ForMember(dst => dst.TransactionReasonCode, opt => opt.Ignore())
				.ForMember(dst => dst.CustomerData, opt => opt.Ignore())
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

			// ParentContainer is ignored, so this map links the result to no parent.
			// TransactionAmount and TransactionCurrencyCode are both read from the one source
			// amount, so the currency code depends on how the mapper converts that amount to the
			// code's type. TransactionDateTime is split into separate EP2 date and time fields,
			// undoing the join made by the first map.
			mapperCfg.CreateMap<Unversioned.Container.BatchDataOfflineAdvice, _0520.Container.BatchDataOfflineAdvice>()
				.ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
				.ForMember(dest => dest.TransactionAmount, opt => opt.MapFrom(src => src.TransactionAmount))
				.ForMember(dest => dest.TransactionCurrencyCode, opt => opt.MapFrom(src => src.TransactionAmount))
				.ForMember(dest => dest.TransactionDate, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime)))
				.ForMember(dest => dest.TransactionTime, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime)));
		}
	}
}
