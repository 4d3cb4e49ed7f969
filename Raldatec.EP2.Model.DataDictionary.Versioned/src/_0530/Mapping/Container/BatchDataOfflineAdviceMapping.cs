/*
 * Registers two AutoMapper maps for the 0530 version of the batch offline advice container. One
 * map turns the versioned container into an ISubmission, converting amounts with the currency's
 * decimal digits and joining the separate date and time into one value. The other map fills a
 * versioned container from the unversioned BatchDataOfflineAdvice and splits the date-time again.
 * Both maps close over the same Ep2DateTimeConverter instance. Both must be registered on the
 * configuration expression before the mapper configuration is built.
 */
using System;
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.Common.AmountLibrary.Resources;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Interfaces;
using Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Container
{
    /// <summary>
    /// Static holder with no state of its own; all its work happens while the mapper configuration
    /// is being set up.
    /// </summary>
    public static class BatchDataOfflineAdviceMapping
    {
        /// <summary>
        /// Adds both maps to mapperCfg and returns nothing. The lambdas capture
        /// ep2DateTimeConverter, so that instance is used each time a mapping runs, not only during
        /// registration.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
        {
            // Each of the three amounts is converted only when the source has a value. The
            // currency lookup sits inside the true branch of the conditional, so a null amount
            // maps to null without calling CurrencyTable. For a non-null amount, the code looks up
            // the currency by TransactionCurrencyCode. It passes that currency's DecimalDigits,
            // cast to byte?, along with the raw amount and the code. For example, a currency with
            // two decimal digits passes 2. TransactionDateTime comes from the separate
            // TransactionDate and TransactionTime fields. Every member marked Ignore is left at
            // its default. The Ignore calls also stop AutoMapper's configuration validation from
            // reporting those members as unmapped. Any member added to ISubmission later needs a
            // mapping or an Ignore here to keep validation passing.
            mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container.BatchDataOfflineAdvice, ISubmission>()
                .ForMember(
                    dst => dst.AmountAuthorised,
                    opt => opt.MapFrom(
                        src =>
                            src.AmountAuthorised.HasValue
                                ? AmountConverter.Convert(
                                    src.AmountAuthorised,
                                    src.TransactionCurrencyCode,
                                    (byte?) CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits
                                )
                                : null
                    )
                )
                .ForMember(
                    dst => dst.AmountOther,
                    opt => opt.MapFrom(
                        src =>
                            src.AmountOther.HasValue
                                ? AmountConverter.Convert(
                                    src.AmountOther,
                                    src.TransactionCurrencyCode,
                                    (byte?) CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits
                                )
                                : null
                    )
                )
                .ForMember(dst => dst.AsrpData, opt => opt.Ignore())
                .ForMember(
                    dst => dst.TransactionAmount,
                    opt => opt.MapFrom(
                        src =>
                            src.TransactionAmount.HasValue
                                ? AmountConverter.Convert(
                                    src.TransactionAmount,
                                    src.TransactionCurrencyCode,
                                    (byte?) CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits
                                )
                                : null
                    )
                )
                .ForMember(
                    dst => dst.TransactionDateTime,
                    opt => opt.MapFrom(
                        y => ep2DateTimeConverter.Convert(y.TransactionDate, y.TransactionTime)
                    )
                )
                .ForMember(dst => dst.ECommerceCardNumber, opt => opt.Ignore())
                .ForMember(dst => dst.ElectronicCommerceIndicator, opt => opt.Ignore())
                .ForMember(dst => dst.IssuerCountryCode, opt => opt.Ignore())
                .ForMember(dst => dst.Installment, opt => opt.Ignore())
                .ForMember(dst => dst.OriginalReservationData, opt => opt.Ignore())
                .ForMember(dst => dst.OriginalTransactionData, opt => opt.Ignore())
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
                .ForMember(dst => dst.EncryptedApplicationExpirationDate, opt => opt.Ignore())
                .ForMember(dst => dst.InAppFlag, opt => opt.Ignore())
                .ForMember(dst => dst.WalletProvider, opt => opt.Ignore())
                .ForMember(dst => dst.OriginalSchemeTransactionIdentifier, opt => opt.Ignore())
                .ForMember(dst => dst.PosTerminalLocation, opt => opt.Ignore())
                .ForMember(dst => dst.SchemeTransactionIdentifier, opt => opt.Ignore())
                .ForMember(dst => dst.TokenCryptogram, opt => opt.Ignore())
                .ForMember(dst => dst.TokenRequestorId, opt => opt.Ignore())
                .ForMember(dst => dst.TransactionReasonCode, opt => opt.Ignore())
                .ForMember(dst => dst.MerchantId, opt => opt.Ignore())
                .ForMember(dst => dst.BrandId, opt => opt.Ignore())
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

            // Maps in the other direction, from the unversioned container to the versioned 0530
            // container. ParentContainer is ignored, so it keeps whatever value the destination
            // already holds. TransactionAmount and TransactionCurrencyCode are both taken from the
            // single source TransactionAmount. The combined TransactionDateTime goes through the
            // shared converter twice, once for the date field and once for the time field.
            mapperCfg
                .CreateMap<BatchDataOfflineAdvice,
                    Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container.BatchDataOfflineAdvice>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.TransactionAmount, opt => opt.MapFrom(src => src.TransactionAmount))
                .ForMember(dest => dest.TransactionCurrencyCode, opt => opt.MapFrom(src => src.TransactionAmount))
                .ForMember(dest => dest.TransactionDate, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime)))
                .ForMember(dest => dest.TransactionTime, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime)));
        }
    }
}
