/*
 * Registers, on a shared AutoMapper configuration, both directions of conversion between the 0531
 * form of a batch offline advice and the version-independent model. The outbound map turns the
 * versioned record into an ISubmission: it rescales each nullable amount using its currency's
 * decimal digits and merges the separate date and time fields. The inbound map fills the versioned
 * record from the unversioned one and splits the timestamp apart again. Both maps capture the
 * supplied date-time converter in their lambdas, so it is used on every later mapping call, not
 * only during registration.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using Raldatec.Common.AmountLibrary.Resources;
using System;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container
{
    /// <summary>
    /// Holds no state; its only member adds maps to whichever configuration it is given.
    /// </summary>
    public static class BatchDataOfflineAdviceMapping
    {
        /// <summary>
        /// Must run before the configuration is turned into a mapper, because AutoMapper fixes the
        /// set of maps at that point.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
        {
            // Each amount goes through AmountConverter only when it has a value, so a missing
            // amount stays null and the currency table is not looked up for it. Otherwise the
            // transaction currency code selects the currency, and its DecimalDigits, cast to byte,
            // is passed with the amount and code. Every ISubmission member without a counterpart
            // here is marked Ignore, so AutoMapper's configuration validation does not report it
            // as unmapped. Adding a member to ISubmission therefore needs a matching MapFrom or
            // Ignore in this chain.
            mapperCfg.CreateMap<Versioned._0531.Container.BatchDataOfflineAdvice, Unversioned.Interfaces.ISubmission>()
                .ForMember(dst => dst.AmountAuthorised, opt => opt.MapFrom(src => src.AmountAuthorised.HasValue ? AmountConverter.Convert(src.AmountAuthorised, src.TransactionCurrencyCode, (byte)CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits) : null))
                .ForMember(dst => dst.AmountOther, opt => opt.MapFrom(src => src.AmountOther.HasValue ? AmountConverter.Convert(src.AmountOther, src.TransactionCurrencyCode, (byte)CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits) : null))
                .ForMember(dst => dst.AsrpData, opt => opt.Ignore())
                .ForMember(dst => dst.TransactionAmount, opt => opt.MapFrom(src => src.TransactionAmount.HasValue ? AmountConverter.Convert(src.TransactionAmount, src.TransactionCurrencyCode, (byte)CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits) : null))
                .ForMember(dst => dst.ContactlessKernelId, opt => opt.Ignore())
                .ForMember(dst => dst.TransactionDateTime, opt => opt.MapFrom(y => ep2DateTimeConverter.Convert(y.TransactionDate, y.TransactionTime)))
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
                .ForMember(dst => dst.Wallet, opt => opt.Ignore())
                .ForMember(dst => dst.RestrictionsPerAid, opt => opt.Ignore())
                .ForMember(dst => dst.EncryptedApplicationExpirationDate, opt => opt.Ignore())
                .ForMember(dst => dst.InAppFlag, opt => opt.Ignore())
                .ForMember(dst => dst.WalletProvider, opt => opt.Ignore())
                .ForMember(dst => dst.OriginalSchemeTransactionIdentifier, opt => opt.Ignore())
                .ForMember(dst => dst.PosTerminalLocation, opt => opt.Ignore())
                .ForMember(dst => dst.SchemeTransactionIdentifier, opt => opt.Ignore())
                .ForMember(dst => dst.TransactionReasonCode, opt => opt.Ignore())
                .ForMember(dst => dst.TokenCryptogram, opt => opt.Ignore())
                .ForMember(dst => dst.TokenRequestorId, opt => opt.Ignore())
                .ForMember(dst => dst.MerchantId, opt => opt.Ignore())
                .ForMember(dst => dst.BrandId, opt => opt.Ignore())
                .ForMember(dst => dst.CustomerData, opt => opt.Ignore())
                .ForMember(dst => dst.PartialPurchaseCounter, opt => opt.Ignore())
                .ForMember(dst => dst.PartialPurchaseFinalFlag, opt => opt.Ignore())
                .ForMember(dst => dst.DSTransactionId, opt => opt.Ignore())
                .ForMember(dst => dst.Version3DSecure, opt => opt.Ignore())
                .ForMember(dst => dst.IsDeferred, opt => opt.Ignore())
                .ForMember(dst => dst.DeferredAmountAuthorised, opt => opt.Ignore())
                .ForMember(dst => dst.DeferredTerminalId, opt => opt.Ignore())
                .ForMember(dst => dst.DeferredTransactionDateTime, opt => opt.Ignore())
                .ForMember(dst => dst.DeferredTransactionSequenceCounter, opt => opt.Ignore())
                .ForMember(dst => dst.DeferredSessionKeyCryptogram, opt => opt.Ignore())
                .ForMember(dst => dst.DeferredTrack2EqData, opt => opt.Ignore())
                .ForMember(dst => dst.DeferredTransactionReasonCode, opt => opt.Ignore());

            // Builds the 0531 record from the unversioned model. ParentContainer has no source in
            // the model and is skipped. TransactionAmount and TransactionCurrencyCode are both
            // taken from the unversioned TransactionAmount value. The single TransactionDateTime
            // is split into the separate ep2 date and time fields by ConvertToEp2Date and
            // ConvertToEp2Time, the reverse of the merge done by the outbound map.
            mapperCfg.CreateMap<Unversioned.Container.BatchDataOfflineAdvice, Versioned._0531.Container.BatchDataOfflineAdvice>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.TransactionAmount, opt => opt.MapFrom(src => src.TransactionAmount))
                .ForMember(dest => dest.TransactionCurrencyCode, opt => opt.MapFrom(src => src.TransactionAmount))
                .ForMember(dest => dest.TransactionDate, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime)))
                .ForMember(dest => dest.TransactionTime, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime)));
        }
    }
}
