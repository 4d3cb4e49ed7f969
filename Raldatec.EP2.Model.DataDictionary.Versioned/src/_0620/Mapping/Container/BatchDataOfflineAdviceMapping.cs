/*
 * Registers two AutoMapper maps on a shared configuration, one in each direction between the 0620
 * BatchDataOfflineAdvice container and the unversioned model. The forward map fills an
 * ISubmission: nullable amounts are converted using the decimal digits of the transaction
 * currency, and the separate date and time fields are merged into one value. The reverse map
 * builds a 0620 container from the unversioned one and splits that value back into date and time.
 * Both maps capture the supplied date/time converter, so it is used each time a mapping runs, not
 * only while CreateMap is called.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Container
{
    /// <summary>
    /// Holds no state; its only job is to add the 0620 offline-advice maps to a configuration that
    /// the caller builds and owns.
    /// </summary>
    public static class BatchDataOfflineAdviceMapping
    {
        #region Methods

        /// <summary>
        /// Must run before the configuration is turned into a mapper, since AutoMapper reads maps
        /// only when the configuration is built; ep2DateTimeConverter is kept by the lambdas for
        /// later use.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
        {
            // Destination members not named here are filled by AutoMapper's name matching; each
            // ForMember below overrides that for one ISubmission member.
            var submissionMapping = mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container.BatchDataOfflineAdvice, Raldatec.EP2.Model.DataDictionary.Unversioned.Interfaces.ISubmission>()
                .ForMember(dst => dst.AmountAuthorised, opt =>
                {
                    // A null source amount stays null and skips the currency lookup entirely;
                    // otherwise the decimal-digit count of the currency named by
                    // TransactionCurrencyCode is read from the currency table and narrowed to a
                    // byte. For example, a currency with 2 decimal digits passes 2 to
                    // AmountConverter.Convert along with the amount and its currency code.
                    opt.MapFrom(src => src.AmountAuthorised.HasValue ? Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Converter.AmountConverter.Convert(src.AmountAuthorised, src.TransactionCurrencyCode, (byte)Raldatec.Common.AmountLibrary.Resources.CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits) : null);
                })
                .ForMember(dst => dst.AmountOther, opt =>
                {
                    // Same null-preserving conversion as AmountAuthorised, using the same
                    // transaction currency for the decimal digits.
                    opt.MapFrom(src => src.AmountOther.HasValue ? Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Converter.AmountConverter.Convert(src.AmountOther, src.TransactionCurrencyCode, (byte)Raldatec.Common.AmountLibrary.Resources.CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits) : null);
                })
                .ForMember(dst => dst.AmountRemaining, opt =>
                {
                    // Same conversion again; the remaining amount is read in the transaction
                    // currency, not a currency of its own.
                    opt.MapFrom(src => src.AmountRemaining.HasValue ? Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Converter.AmountConverter.Convert(src.AmountRemaining, src.TransactionCurrencyCode, (byte)Raldatec.Common.AmountLibrary.Resources.CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits) : null);
                })
                .ForMember(dst => dst.AmountTip, opt =>
                {
                    // Ignored members get no value from this map, and marking them keeps
                    // AutoMapper's configuration validation from reporting them as unmapped; the
                    // same holds for every Ignore below.
                    opt.Ignore();
                })
                .ForMember(dst => dst.AsrpData, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.ContactlessKernelId, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.IssuerCountryCode, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.Installment, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.OriginalReservationData, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.OriginalTransactionData, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.TransactionAmount, opt =>
                {
                    // TransactionAmount uses the same pattern, so a submission's amounts are all
                    // converted with one currency and one decimal-digit count.
                    opt.MapFrom(src => src.TransactionAmount.HasValue ? Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Converter.AmountConverter.Convert(src.TransactionAmount, src.TransactionCurrencyCode, (byte)Raldatec.Common.AmountLibrary.Resources.CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits) : null);
                })
                .ForMember(dst => dst.TransactionDateTime, opt =>
                {
                    // The source keeps date and time as separate fields; the converter merges them
                    // into the single TransactionDateTime, the step that the reverse map undoes.
                    opt.MapFrom(y => ep2DateTimeConverter.Convert(y.TransactionDate, y.TransactionTime));
                })
                .ForMember(dst => dst.ECommerceCardNumber, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.ElectronicCommerceIndicator, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.OriginalTransactionSequenceCounter, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.PetrolPosdData, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.PaymentAccountReference, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.PosEntryMode, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.AdditionalInfo, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.EncryptedApplicationExpirationDate, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.InAppFlag, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.WalletProvider, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.OriginalSchemeTransactionIdentifier, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.PosTerminalLocation, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.SchemeTransactionIdentifier, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.TransactionReasonCode, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.TokenCryptogram, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.TokenRequestorId, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.MerchantId, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.BrandId, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.CustomerData, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.PartialPurchaseCounter, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.PartialPurchaseFinalFlag, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.DSTransactionId, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.Version3DSecure, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.IsDeferred, opt =>
                {
                    // The deferred-transaction members from here to the end of the chain are all
                    // ignored, so a submission mapped from this container carries none of them.
                    opt.Ignore();
                })
                .ForMember(dst => dst.DeferredAmountAuthorised, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.DeferredTerminalId, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.DeferredTransactionDateTime, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.DeferredTransactionSequenceCounter, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.DeferredSessionKeyCryptogram, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.DeferredTrack2EqData, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.DeferredTransactionReasonCode, opt =>
                {
                    opt.Ignore();
                });

            // The reverse direction builds a 0620 container; ParentContainer is ignored so the new
            // container is not linked to any parent by this map.
            mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Unversioned.Container.BatchDataOfflineAdvice, Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container.BatchDataOfflineAdvice>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.TransactionAmount, opt => opt.MapFrom(src => src.TransactionAmount))
                .ForMember(dest => dest.TransactionCurrencyCode, opt => opt.MapFrom(src => src.TransactionAmount))
                .ForMember(dest => dest.TransactionDate, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime)))
                .ForMember(dest => dest.TransactionTime, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime)));

        }

        #endregion
    }
}
