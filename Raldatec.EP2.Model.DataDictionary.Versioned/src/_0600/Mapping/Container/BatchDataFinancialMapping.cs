/*
 * Registers two AutoMapper maps for the 0600-version batch financial container. One map goes from
 * the versioned container to the unversioned ISubmission interface, and the other goes from the
 * unversioned container back to the versioned one. In both directions, amounts are converted using
 * the transaction currency's decimal digits, and dates and times go through the supplied
 * Ep2DateTimeConverter. Most submission fields have no counterpart in this container and are left
 * unmapped.
 */
using Raldatec.Common.AmountLibrary.Resources;

using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;

using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Container
{
    public static class BatchDataFinancialMapping
    {
        /// <summary>
        /// Adds the maps to the caller's configuration expression, so it must run before the mapper
        /// configuration is built. The converter instance is captured by the MapFrom lambdas and
        /// used on every later mapping, not only during this call.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
        {
            // Each member marked Ignore is left unset on the destination and is exempt from
            // AutoMapper's configuration validation. Only the amounts and the transaction
            // date-time are populated beyond members matched by name.
            mapperCfg.CreateMap<Versioned._0600.Container.BatchDataFinancial, Unversioned.Interfaces.ISubmission>()
                .ForMember(dst => dst.AdditionalInfo, opt => opt.Ignore())
                .ForMember(dst => dst.AmountAuthorised, opt =>
                {
                    // The ternary returns null when the source amount is empty, so the currency
                    // table is only consulted when there is an amount to convert. The currency's
                    // DecimalDigits is narrowed to a byte and passed together with the currency
                    // code. For example, a currency whose table entry has 2 decimal digits passes
                    // 2.
                    opt.MapFrom(src => src.AmountAuthorised.HasValue ? AmountConverter.Convert(src.AmountAuthorised, src.TransactionCurrencyCode, (byte)CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits) : null);
                })
                .ForMember(dst => dst.AmountOther, opt =>
                {
                    // Uses the same conversion as AmountAuthorised, with the same transaction
                    // currency, so an empty AmountOther maps to null.
                    opt.MapFrom(src => src.AmountOther.HasValue ? AmountConverter.Convert(src.AmountOther, src.TransactionCurrencyCode, (byte)CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits) : null);
                })
                .ForMember(dst => dst.AmountRemaining, opt => opt.Ignore())
                .ForMember(dst => dst.AmountTip, opt => opt.Ignore())
                .ForMember(dst => dst.AsrpData, opt => opt.Ignore())
                .ForMember(dst => dst.ContactlessKernelId, opt => opt.Ignore())
                .ForMember(dst => dst.CustomerData, opt => opt.Ignore())
                .ForMember(dst => dst.DSTransactionId, opt => opt.Ignore())
                .ForMember(dst => dst.EncryptedApplicationExpirationDate, opt => opt.Ignore())
                .ForMember(dst => dst.InAppFlag, opt => opt.Ignore())
                .ForMember(dst => dst.IssuerCountryCode, opt => opt.Ignore())
                .ForMember(dst => dst.WalletProvider, opt => opt.Ignore())
                .ForMember(dst => dst.WalletProvider, opt => opt.Ignore())
                .ForMember(dst => dst.Installment, opt => opt.Ignore())
                .ForMember(dst => dst.OriginalReservationData, opt => opt.Ignore())
                .ForMember(dst => dst.OriginalSchemeTransactionIdentifier, opt => opt.Ignore())
                .ForMember(dst => dst.OriginalTransactionData, opt => opt.Ignore())
                .ForMember(dst => dst.PaymentAccountReference, opt => opt.Ignore())
                .ForMember(dst => dst.PetrolPosdData, opt => opt.Ignore())
                .ForMember(dst => dst.PosTerminalLocation, opt => opt.Ignore())
                .ForMember(dst => dst.RestrictionsPerAid, opt => opt.Ignore())
                .ForMember(dst => dst.SchemeTransactionIdentifier, opt => opt.Ignore())
                .ForMember(dst => dst.TransactionAmount, opt =>
                {
                    // Converts the main amount exactly like the other amounts, using the
                    // transaction currency's decimal digits, and yields null when the source has
                    // no amount.
                    opt.MapFrom(src => src.TransactionAmount.HasValue ? AmountConverter.Convert(src.TransactionAmount, src.TransactionCurrencyCode, (byte)CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits) : null);
                })
                .ForMember(dst => dst.TransactionDateTime, opt =>
                {
                    // Combines the separate versioned date and time fields into the single
                    // unversioned TransactionDateTime through the shared converter.
                    opt.MapFrom(src => ep2DateTimeConverter.Convert(src.TransactionDate, src.TransactionTime));
                })
                .ForMember(dst => dst.TransactionReasonCode, opt => opt.Ignore())
                .ForMember(dst => dst.TokenCryptogram, opt => opt.Ignore())
                .ForMember(dst => dst.TokenRequestorId, opt => opt.Ignore())
                .ForMember(dst => dst.Wallet, opt => opt.Ignore())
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

            // In the reverse direction, the single unversioned TransactionDateTime is split back
            // into separate versioned date and time fields. ParentContainer is ignored, so it
            // stays unset on the mapped object and must be assigned by whoever places it into a
            // container.
            mapperCfg.CreateMap<Unversioned.Container.BatchDataFinancial, Versioned._0600.Container.BatchDataFinancial>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.TransactionAmount, opt => opt.MapFrom(src => src.TransactionAmount))
                .ForMember(dest => dest.TransactionCurrencyCode, opt => opt.MapFrom(src => src.TransactionAmount))
                .ForMember(dest => dest.TransactionDate, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime)))
                .ForMember(dest => dest.TransactionTime, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime)));
        }
    }
}
