/*
 * Registers two AutoMapper maps for the 0530 batch financial container on a shared configuration
 * expression; they take effect only once that expression is built into a mapper configuration. The
 * first map turns the versioned container into an ISubmission. It scales each amount by its
 * currency's decimal digits and joins the separate date and time into one date-time. The second
 * map fills a versioned container from the unversioned model. It splits the date-time back into
 * date and time parts and takes both the amount and the currency code from the unversioned amount.
 */
using Raldatec.Common.AmountLibrary.Resources;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Interfaces;
using Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Container
{
    /// <summary>
    /// Holds no state; its only member adds maps to the configuration expression it is given.
    /// </summary>
    public static class BatchDataFinancialMapping
    {
        /// <summary>
        /// The date-time converter is captured by the MapFrom lambdas, so it is called each time a
        /// container is mapped, not during registration. It must therefore remain usable for as
        /// long as the built mapper is in use.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
        {
            // Each amount member maps to null when the source value is absent, so the currency
            // lookup runs only for amounts that are present. A present amount is passed to
            // AmountConverter.Convert together with the transaction currency code and that
            // currency's DecimalDigits from CurrencyTable, cast to byte. The three amounts share
            // one currency code, so they are all scaled the same way. TransactionDateTime is built
            // by combining TransactionDate with TransactionTime. Every other listed destination
            // member is ignored, so this map never writes it. Ignoring them also stops AutoMapper
            // configuration validation from reporting them as unmapped.
            mapperCfg.CreateMap<Versioned._0530.Container.BatchDataFinancial, ISubmission>()
                .ForMember(dst => dst.AdditionalInfo, opt => opt.Ignore())
                .ForMember(dst => dst.AmountAuthorised, opt => opt.MapFrom(src =>
                    src.AmountAuthorised.HasValue ? AmountConverter.Convert(src.AmountAuthorised, src.TransactionCurrencyCode, (byte) CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits) : null))
                .ForMember(dst => dst.AmountOther, opt => opt.MapFrom(src =>
                    src.AmountOther.HasValue ? AmountConverter.Convert(src.AmountOther, src.TransactionCurrencyCode, (byte) CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits) : null))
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
                .ForMember(dst => dst.IssuerCountryCode, opt => opt.Ignore())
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
                .ForMember(dst => dst.TransactionAmount,
                    opt => opt.MapFrom(src => src.TransactionAmount.HasValue ? AmountConverter.Convert(src.TransactionAmount, src.TransactionCurrencyCode, (byte) CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits) : null))
                .ForMember(dst => dst.TransactionDateTime, opt => opt.MapFrom(src => ep2DateTimeConverter.Convert(src.TransactionDate, src.TransactionTime)))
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
                .ForMember(dst => dst.DeferredTransactionReasonCode, opt => opt.Ignore())
            ;

            // ParentContainer is ignored, so a container produced by this map has no parent set by
            // it. TransactionAmount and TransactionCurrencyCode are both read from the same
            // unversioned TransactionAmount member. TransactionDate and TransactionTime are the
            // two halves that ConvertToEp2Date and ConvertToEp2Time take from the single
            // TransactionDateTime. This is the reverse of the join done in the first map.
            mapperCfg.CreateMap<Unversioned.Container.BatchDataFinancial, Versioned._0530.Container.BatchDataFinancial>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.TransactionAmount, opt => opt.MapFrom(src => src.TransactionAmount))
                .ForMember(dest => dest.TransactionCurrencyCode, opt => opt.MapFrom(src => src.TransactionAmount))
                .ForMember(dest => dest.TransactionDate, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime)))
                .ForMember(dest => dest.TransactionTime, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime)))
                ;
        }
    }
}
