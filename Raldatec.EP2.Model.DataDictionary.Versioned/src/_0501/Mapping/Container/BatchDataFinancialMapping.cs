/*
 * Registers two AutoMapper maps on the supplied configuration expression, converting between the
 * 0501 versioned BatchDataFinancial container and its unversioned counterparts in both directions.
 * The forward map fills an unversioned ISubmission, where amounts become currency-aware values and
 * separate date and time fields become one date-time. The reverse map splits that date-time back
 * into date and time fields and takes its amount fields from the unversioned TransactionAmount.
 * The date-time converter instance is captured by the mapping lambdas, so every later map call
 * uses that same instance. CreateMap must run before the configuration is built into a mapper,
 * because maps added afterwards are not seen.
 */
using System;

using AutoMapper;
using AutoMapper.Configuration;

using Raldatec.EP2.Model.DataDictionary.Unversioned.Interfaces;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container;
using Raldatec.EP2.Model.Security;
using AmountConverter = Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Converter.AmountConverter;
using Unversioned = Raldatec.EP2.Model.DataDictionary.Unversioned;
using Versioned = Raldatec.EP2.Model.DataDictionary.Versioned;


namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Container
{
    /// <summary>
    /// Contains the automapper configuration for the mapping between the versioned IEP2 container and the unversioned IEP2 container
    /// </summary>
    public static class BatchDataFinancialMapping
    {
        /// <summary>
        /// Creates the mapping
        /// </summary>
        /// <param name="mapperCfg">Mapping configuration</param>
        /// <param name="ep2DateTimeConverter">Date time converter</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
        {
            #region Map to ISubmission (unversioned)
            // Members not listed here are matched by name, and the long list of Ignore calls marks
            // every ISubmission member this container has no source for, which keeps configuration
            // validation from failing and leaves those members at their defaults. AmountAuthorised
            // and TransactionAmount are converted only when they have a value; otherwise the
            // destination gets null, and the currency table is not consulted at all. When there is
            // a value, the decimal digits come from the currency looked up by
            // TransactionCurrencyCode. For example, a currency with two decimal digits passes 2 as
            // the byte argument to AmountConverter.Convert. TransactionDateTime is built by
            // passing the separate TransactionDate and TransactionTime fields to the shared
            // converter.
            mapperCfg.CreateMap<BatchDataFinancial, Unversioned.Interfaces.ISubmission>()
                .ForMember(dst => dst.AdditionalInfo, opt => opt.Ignore())
                .ForMember(dst => dst.AmountAuthorised, opt => opt.MapFrom(src => src.AmountAuthorised.HasValue ? AmountConverter.Convert(src.AmountAuthorised, src.TransactionCurrencyCode, (byte)Raldatec.Common.AmountLibrary.Resources.CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits) : null))
                .ForMember(dst => dst.AmountOther, opt =>opt.Ignore())
                .ForMember(dst => dst.AmountRemaining, opt =>opt.Ignore())
                .ForMember(dst => dst.AmountTip, opt =>opt.Ignore())
                .ForMember(dst => dst.ApplicationConfigurationVersion, opt =>opt.Ignore())
                .ForMember(dst => dst.AsrpData, opt =>opt.Ignore())
                .ForMember(dst => dst.ContactlessCustomerExclusiveData, opt =>opt.Ignore())
                .ForMember(dst => dst.ContactlessFormFactorIndicator, opt =>opt.Ignore())
                .ForMember(dst => dst.ContactlessKernelId, opt =>opt.Ignore())
                .ForMember(dst => dst.ContactlessTerminalCapabilities, opt =>opt.Ignore())
                .ForMember(dst => dst.ContactlessThirdPartyData, opt =>opt.Ignore())
                .ForMember(dst => dst.CustomerData, opt =>opt.Ignore())
                .ForMember(dst => dst.DSTransactionId, opt =>opt.Ignore())
                .ForMember(dst => dst.EncryptedApplicationExpirationDate, opt =>opt.Ignore())
                .ForMember(dst => dst.InAppFlag, opt =>opt.Ignore())
                .ForMember(dst => dst.IssuerCountryCode, opt =>opt.Ignore())
                .ForMember(dst => dst.WalletProvider, opt =>opt.Ignore())
                .ForMember(dst => dst.Installment, opt =>opt.Ignore())
                .ForMember(dst => dst.OriginalReservationEmvData, opt =>opt.Ignore())
                .ForMember(dst => dst.OriginalReservationData, opt =>opt.Ignore())
                .ForMember(dst => dst.OriginalSchemeTransactionIdentifier, opt =>opt.Ignore())
                .ForMember(dst => dst.OriginalTransactionData, opt =>opt.Ignore())
                .ForMember(dst => dst.OriginalTransactionSequenceCounter, opt =>opt.Ignore())
                .ForMember(dst => dst.PaymentAccountReference, opt =>opt.Ignore())
                .ForMember(dst => dst.PetrolPosdData, opt =>opt.Ignore())
                .ForMember(dst => dst.PosTerminalLocation, opt =>opt.Ignore())
                .ForMember(dst => dst.RestrictionsPerAid, opt =>opt.Ignore())
                .ForMember(dst => dst.SchemeTransactionIdentifier, opt =>opt.Ignore())
                .ForMember(dst => dst.ServiceCode, opt =>opt.Ignore())
                .ForMember(dst => dst.TokenCryptogram, opt =>opt.Ignore())
                .ForMember(dst => dst.TokenRequestorId, opt =>opt.Ignore())
                .ForMember(dst => dst.TransactionAmount, opt => opt.MapFrom(src => src.TransactionAmount.HasValue ? AmountConverter.Convert(src.TransactionAmount, src.TransactionCurrencyCode, (byte)Raldatec.Common.AmountLibrary.Resources.CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits) : null))
                .ForMember(dst => dst.TransactionDateTime, opt => opt.MapFrom(src => ep2DateTimeConverter.Convert(src.TransactionDate, src.TransactionTime)))
                .ForMember(dst => dst.TransactionReasonCode, opt =>opt.Ignore())
                .ForMember(dst => dst.Wallet, opt =>opt.Ignore())
                .ForMember(dst => dst.MerchantId, opt =>opt.Ignore())
                .ForMember(dst => dst.BrandId, opt =>opt.Ignore())
                .ForMember(dst => dst.PartialPurchaseCounter, opt =>opt.Ignore())
                .ForMember(dst => dst.PartialPurchaseFinalFlag, opt =>opt.Ignore())
                .ForMember(dst => dst.Version3DSecure, opt =>opt.Ignore())
                .ForMember(dst => dst.IsDeferred, opt =>opt.Ignore())
                .ForMember(dst => dst.DeferredAmountAuthorised, opt =>opt.Ignore())
                .ForMember(dst => dst.DeferredTerminalId, opt =>opt.Ignore())
                .ForMember(dst => dst.DeferredTransactionDateTime, opt =>opt.Ignore())
                .ForMember(dst => dst.DeferredTransactionSequenceCounter, opt =>opt.Ignore())
                .ForMember(dst => dst.DeferredSessionKeyCryptogram, opt =>opt.Ignore())
                .ForMember(dst => dst.DeferredTrack2EqData, opt =>opt.Ignore())
                .ForMember(dst => dst.DeferredTransactionReasonCode, opt =>opt.Ignore())
                ;
            #endregion

            #region Map to Versioned._0501.Container.BatchDataFinancial (versioned)
            // ParentContainer is ignored, so it stays at its default and is not filled from the
            // unversioned source. AuthorisationTimeMeasurement is also left at its default.
            // TransactionAmount and TransactionCurrencyCode are both fed from the same unversioned
            // TransactionAmount value. TransactionDate and TransactionTime are each derived from
            // the single TransactionDateTime through the converter's date and time methods, which
            // undoes the combination done in the forward map.
            mapperCfg.CreateMap<Unversioned.Container.BatchDataFinancial, BatchDataFinancial>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.TransactionAmount, opt => opt.MapFrom(src => src.TransactionAmount))
                .ForMember(dest => dest.TransactionCurrencyCode, opt => opt.MapFrom(src => src.TransactionAmount))
                .ForMember(dest => dest.TransactionDate, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime)))
                .ForMember(dest => dest.TransactionTime, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime)))
                .ForMember(dest => dest.AuthorisationTimeMeasurement, opt => opt.Ignore())
                ;
            #endregion
        }
    }
}
