/*
 * Registers two AutoMapper maps for the 0510 BatchDataFinancial container: one that turns it into
 * an unversioned ISubmission and one that builds it from the unversioned BatchDataFinancial. Both
 * maps share the injected Ep2DateTimeConverter. On the way in, it joins the separate date and time
 * into one value, and on the way out it splits that value again. Amounts are turned into amount
 * objects using the decimal digits of the transaction currency.
 */
using AutoMapper;
using AutoMapper.Configuration;
using System;
using Raldatec.Common.AmountLibrary.Resources;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Container
{
    using DataElement = DataDictionary.Unversioned;

    /// <summary>
    /// Holds only the static registration method, so it keeps no state between calls.
    /// </summary>
    public static class BatchDataFinancialMapping
    {
        /// <summary>
        /// Adds the maps to the given configuration expression, so it has to run before a
        /// MapperConfiguration is built from that expression. The converter is captured by the
        /// mapping lambdas and used every time a map runs, not only at registration.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
        {
            // Destination members marked Ignore are left unset by this map, and AutoMapper
            // configuration validation does not report them as unmapped. Members that are neither
            // ignored nor mapped here fall back to AutoMapper's match by name. Both
            // AmountAuthorised and TransactionAmount are read with the transaction currency code.
            // The currency table lookup and conversion only run when the amount has a value;
            // otherwise the destination gets null. For example, a currency whose table entry has 2
            // decimal digits passes (byte)2 to AmountConverter.Convert. TransactionDateTime is
            // built from the separate TransactionDate and TransactionTime fields.
            mapperCfg.CreateMap<_0510.Container.BatchDataFinancial, Unversioned.Interfaces.ISubmission>()
    .ForMember(dst => dst.AdditionalInfo, opt => opt.Ignore())
    .ForMember(dst => dst.AmountAuthorised, opt => opt.MapFrom(src => src.AmountAuthorised.HasValue ? Converter.AmountConverter.Convert(src.AmountAuthorised, src.TransactionCurrencyCode, (byte)CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits) : null))
    .ForMember(dst => dst.AmountOther, opt => opt.Ignore())
    .ForMember(dst => dst.AmountRemaining, opt => opt.Ignore())
    .ForMember(dst => dst.AmountTip, opt => opt.Ignore())
    .ForMember(dst => dst.ApplicationConfigurationVersion, opt => opt.Ignore())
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
    .ForMember(dst => dst.TransactionAmount, opt => opt.MapFrom(src => src.TransactionAmount.HasValue ? Converter.AmountConverter.Convert(src.TransactionAmount, src.TransactionCurrencyCode, (byte)CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits) : null))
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
    .ForMember(dst => dst.DeferredTransactionReasonCode, opt => opt.Ignore());

            // The reverse map splits TransactionDateTime into separate EP2 date and time fields
            // through the same converter. ParentContainer and AuthorisationTimeMeasurement are
            // ignored, so a mapped container keeps whatever values those members get from its own
            // construction.
            mapperCfg.CreateMap<Unversioned.Container.BatchDataFinancial, _0510.Container.BatchDataFinancial>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.TransactionAmount, opt => opt.MapFrom(src => src.TransactionAmount))
                .ForMember(dest => dest.TransactionCurrencyCode, opt => opt.MapFrom(src => src.TransactionAmount))
                .ForMember(dest => dest.TransactionDate, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime)))
                .ForMember(dest => dest.TransactionTime, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime)))
                .ForMember(dest => dest.AuthorisationTimeMeasurement, opt => opt.Ignore());

        }
    }
}
