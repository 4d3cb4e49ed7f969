/*
 * Registers two AutoMapper maps on the passed configuration, converting batch financial data in
 * both directions between the versioned container and the unversioned model. The
 * versioned-to-unversioned map turns nullable amounts into converted amounts using the transaction
 * currency's decimal digits, and joins the separate date and time fields into one transaction
 * date-time. The reverse map splits that date-time back into date and time fields. Both maps share
 * the one date-time converter passed in, and CreateMap has to run before the configuration is used
 * to build a mapper.
 */
using Raldatec.EP2.Model.DataDictionary;
using Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Container
{
    /// <summary>
    /// AutoMapper mapping definition for BatchDataFinancial to Submission.
    /// </summary>
    public static class BatchDataFinancialMapping
    {
        #region Methods

        /// <summary>
        /// Creates the batch data financial mapping with the passed configuration expression.
        /// </summary>
        /// <param name="mapperCfg">The mapper configuration expression.</param>
        /// <param name="ep2DateTimeConverter">The date and time converter.</param>
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
        {
            // Each of the four amounts (authorised, other, remaining and transaction) goes through
            // AmountConverter only when it has a value; otherwise the destination gets null. For a
            // present amount, the converter also gets the transaction currency code and that
            // currency's decimal-digit count from CurrencyTable, cast to byte. The currency lookup
            // runs only inside the HasValue branch, so a batch entry with no amounts never touches
            // the currency table. TransactionDateTime is built from the separate date and time
            // fields by the shared converter. Every other listed ISubmission member is explicitly
            // ignored, so this map never fills it and AutoMapper configuration validation does not
            // report it as unmapped.
            mapperCfg.CreateMap<BatchDataFinancial, Unversioned.Interfaces.ISubmission>()
                .ForMember(dst => dst.AdditionalInfo, opt => opt.Ignore())
				.ForMember(dst => dst.AmountAuthorised, opt => opt.MapFrom(src => src.AmountAuthorised.HasValue ? Converter.AmountConverter.Convert(src.AmountAuthorised, src.TransactionCurrencyCode, (byte)Raldatec.Common.AmountLibrary.Resources.CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits) : null))
                .ForMember(dst => dst.AmountOther, opt => opt.MapFrom(src => src.AmountOther.HasValue ? Converter.AmountConverter.Convert(src.AmountOther, src.TransactionCurrencyCode, (byte)Raldatec.Common.AmountLibrary.Resources.CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits) : null))
				.ForMember(dst => dst.AmountRemaining, opt => opt.MapFrom(src => src.AmountRemaining.HasValue ? Converter.AmountConverter.Convert(src.AmountRemaining, src.TransactionCurrencyCode, (byte)Raldatec.Common.AmountLibrary.Resources.CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits) : null))
                .ForMember(dst => dst.AmountTip, opt => opt.Ignore())
				.ForMember(dst => dst.AsrpData, opt => opt.Ignore())
                .ForMember(dst => dst.ContactlessKernelId, opt => opt.Ignore())
				.ForMember(dst => dst.CustomerData, opt => opt.Ignore())
				.ForMember(dst => dst.DSTransactionId, opt => opt.Ignore())
				.ForMember(dst => dst.EncryptedApplicationExpirationDate, opt => opt.Ignore())
				.ForMember(dst => dst.InAppFlag, opt => opt.Ignore())
				.ForMember(dst => dst.IssuerCountryCode, opt => opt.Ignore())
				.ForMember(dst => dst.WalletProvider, opt => opt.Ignore())
				.ForMember(dst => dst.Installment, opt => opt.Ignore())
				.ForMember(dst => dst.OriginalReservationData, opt => opt.Ignore())
				.ForMember(dst => dst.OriginalSchemeTransactionIdentifier, opt => opt.Ignore())
				.ForMember(dst => dst.OriginalTransactionData, opt => opt.Ignore())
				.ForMember(dst => dst.PaymentAccountReference, opt => opt.Ignore())
				.ForMember(dst => dst.PetrolPosdData, opt => opt.Ignore())
				.ForMember(dst => dst.PosTerminalLocation, opt => opt.Ignore())
				.ForMember(dst => dst.SchemeTransactionIdentifier, opt => opt.Ignore())
				.ForMember(dst => dst.TransactionAmount, opt => opt.MapFrom(src => src.TransactionAmount.HasValue ? Converter.AmountConverter.Convert(src.TransactionAmount, src.TransactionCurrencyCode, (byte)Raldatec.Common.AmountLibrary.Resources.CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits) : null))
				.ForMember(dst => dst.TransactionDateTime, opt => opt.MapFrom(src => ep2DateTimeConverter.Convert(src.TransactionDate, src.TransactionTime)))
				.ForMember(dst => dst.TransactionReasonCode, opt => opt.Ignore())
                .ForMember(dst => dst.TokenCryptogram, opt => opt.Ignore())
				.ForMember(dst => dst.TokenRequestorId, opt => opt.Ignore())
                .ForMember(dst => dst.MerchantId, opt => opt.Ignore())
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
			
            // This map runs the opposite way, from the unversioned container to the versioned one.
            // ParentContainer is ignored, so an object produced here is not linked to any parent
            // and keeps whatever value its constructor gives. The single TransactionDateTime is
            // split by the same converter into separate EP2 date and time values through
            // ConvertToEp2Date and ConvertToEp2Time, the reverse of the Convert call in the first
            // map. TransactionAmount and TransactionCurrencyCode both take their values from the
            // source TransactionAmount.
            mapperCfg.CreateMap<Unversioned.Container.BatchDataFinancial, BatchDataFinancial>()
				.ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.TransactionAmount, opt => opt.MapFrom(src => src.TransactionAmount))
				.ForMember(dest => dest.TransactionCurrencyCode, opt => opt.MapFrom(src => src.TransactionAmount))
				.ForMember(dest => dest.TransactionDate, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime)))
				.ForMember(dest => dest.TransactionTime, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime)));
        }
        #endregion
    }
}
