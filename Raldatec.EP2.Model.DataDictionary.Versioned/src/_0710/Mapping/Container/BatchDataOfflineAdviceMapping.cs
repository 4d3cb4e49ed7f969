/*
 * Registers two AutoMapper maps for the 7.10 batch offline advice container: one from the
 * versioned container to ISubmission, and one from the unversioned container to the versioned
 * container. Both maps are added to the caller's configuration expression, so they apply only
 * after that configuration is built into a mapper. Both maps capture the same date-time converter.
 * The first map joins the separate date and time fields into one value, and the second map splits
 * that value again. The application expiration date moves between its plain and encrypted members
 * in the same way.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Interfaces;
using AutoMapper;
using AutoMapper.Configuration;
using VersionedContainer = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container;
using VersionedCommon = Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Container
{
	using Raldatec.Common.AmountLibrary.Resources;
	using Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Converter;
	using Model.DataDictionary.Versioned.Mapping.Converter;
	using System;

	/// <summary>
	/// Holds no state, so the maps depend only on the configuration and converter passed to
	/// CreateMap.
	/// </summary>
	public static class BatchDataOfflineAdviceMapping
	{
		#region Methods

		/// <summary>
		/// The converter is captured inside the mapping lambdas, so it is called each time a map
		/// runs, not when this method registers the maps.
		/// </summary>
		public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
		{
			// Each amount is converted only when it has a value, using the transaction currency
			// code and that currency's decimal digits from CurrencyTable. A null amount maps to
			// null without a currency lookup. Members marked Ignore are not set by this map.
			// EncryptedApplicationExpirationDate receives the versioned ApplicationExpirationDate
			// unchanged.
			mapperCfg
				.CreateMap<VersionedContainer.BatchDataOfflineAdvice, ISubmission>()
				.ForMember(dst => dst.AmountAuthorised, opt => opt.MapFrom(src => src.AmountAuthorised.HasValue ? AmountConverter.Convert(src.AmountAuthorised, src.TransactionCurrencyCode, (byte)CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits) : null))
				.ForMember(dst => dst.AmountOther, opt => opt.MapFrom(src => src.AmountOther.HasValue ? AmountConverter.Convert(src.AmountOther, src.TransactionCurrencyCode, (byte)CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits) : null))
				.ForMember(dst => dst.AmountRemaining, opt => opt.MapFrom(src => src.AmountRemaining.HasValue ? AmountConverter.Convert(src.AmountRemaining, src.TransactionCurrencyCode, (byte)CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits) : null))
				.ForMember(dst => dst.AmountTip, opt => opt.MapFrom(src => src.AmountTip.HasValue ? AmountConverter.Convert(src.AmountTip, src.TransactionCurrencyCode, (byte)CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits) : null))
				.ForMember(dst => dst.TransactionAmount, opt => opt.MapFrom(src => src.TransactionAmount.HasValue ? AmountConverter.Convert(src.TransactionAmount, src.TransactionCurrencyCode, (byte)CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits) : null))
				.ForMember(dst => dst.TransactionDateTime, opt => opt.MapFrom(y => ep2DateTimeConverter.Convert(y.TransactionDate, y.TransactionTime)))
				.ForMember(dst => dst.DSTransactionId, opt => opt.Ignore())
				.ForMember(dst => dst.ECommerceCardNumber, opt => opt.Ignore())
				.ForMember(dst => dst.ElectronicCommerceIndicator, opt => opt.Ignore())
				.ForMember(dst => dst.OriginalTransactionSequenceCounter, opt => opt.Ignore()) // ignored because it has been removed in 7.10
				.ForMember(dst => dst.ApplicationExpirationDate, opt => opt.Ignore()) // ignored because it has been removed in 7.10
				.ForMember(dst => dst.EncryptedApplicationExpirationDate, opt => opt.MapFrom(y => y.ApplicationExpirationDate))
				.ForMember(dst => dst.InAppFlag, opt => opt.Ignore())
				.ForMember(dst => dst.OriginalSchemeTransactionIdentifier, opt => opt.Ignore())
				.ForMember(dst => dst.PosTerminalLocation, opt => opt.Ignore())
				.ForMember(dst => dst.TransactionReasonCode, opt => opt.Ignore())
				.ForMember(dst => dst.MerchantId, opt => opt.Ignore())
				.ForMember(dst => dst.BrandId, opt => opt.Ignore())
				.ForMember(dst => dst.PartialPurchaseCounter, opt => opt.Ignore())
				.ForMember(dst => dst.PartialPurchaseFinalFlag, opt => opt.Ignore())
				.ForMember(dst => dst.SchemeTransactionIdentifier, opt => opt.Ignore())
				.ForMember(dst => dst.Version3DSecure, opt => opt.Ignore())
				.ForMember(dst => dst.WalletProvider, opt => opt.Ignore())
				.ForMember(dst => dst.DeferredAmountAuthorised, opt => opt.Ignore())
				.ForMember(dst => dst.DeferredTerminalId, opt => opt.Ignore())
				.ForMember(dst => dst.DeferredTransactionDateTime, opt => opt.Ignore())
				.ForMember(dst => dst.DeferredTransactionSequenceCounter, opt => opt.Ignore())
				.ForMember(dst => dst.DeferredSessionKeyCryptogram, opt => opt.Ignore())
				.ForMember(dst => dst.DeferredTrack2EqData, opt => opt.Ignore())
				.ForMember(dst => dst.DeferredTransactionReasonCode, opt => opt.Ignore())
				.ForMember(dst => dst.IsDeferred, opt => opt.Ignore());

		
			// The encrypted expiration date goes back into ApplicationExpirationDate. The single
			// TransactionDateTime is split by the converter into the separate ep2 date and time
			// fields, which the first map joins again.
			mapperCfg
				.CreateMap<Unversioned.Container.BatchDataOfflineAdvice, VersionedContainer.BatchDataOfflineAdvice>()
				.ForMember(dest => dest.ParentContainer, opt => opt.Ignore()) // Ignore, because its the parent property, which is always null in the unversioned object.
				.ForMember(dest => dest.ApplicationExpirationDate, opt => opt.MapFrom(src => src.EncryptedApplicationExpirationDate))
				.ForMember(dest => dest.TransactionAmount, opt => opt.MapFrom(src => src.TransactionAmount))
				.ForMember(dest => dest.TransactionCurrencyCode, opt => opt.MapFrom(src => src.TransactionAmount))
				.ForMember(dest => dest.TransactionDate, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime)))
				.ForMember(dest => dest.TransactionTime, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime)));
		}

		#endregion Methods
	}
}
