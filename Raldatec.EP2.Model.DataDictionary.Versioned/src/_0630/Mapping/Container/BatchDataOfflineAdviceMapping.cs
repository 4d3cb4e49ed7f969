using System;

using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;

using Raldatec.Common.AmountLibrary.Resources;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Container
{
    /// <summary>
    /// Holds the AutoMapper maps for offline advice records of this older protocol version. It has
    /// no state; CreateMap only adds maps to the configuration it is given.
    /// </summary>
    public static class BatchDataOfflineAdviceMapping
    {
        /// <summary>
        /// Registers both mapping directions on the supplied configuration. ep2DateTimeConverter is
        /// captured by the mapping lambdas, so the same instance is used every time a map runs. In
        /// the forward map, every amount is scaled by the currency's DecimalDigits from
        /// CurrencyTable, looked up by TransactionCurrencyCode. A null amount stays null and skips
        /// the currency lookup. A present amount needs a currency code that CurrencyTable can
        /// resolve. Destination members with no source in this format are ignored explicitly so
        /// they stay empty. Any new ISubmission member needs its own mapping or Ignore here, or it
        /// will be reported as unmapped when the configuration is validated. TransactionDateTime is
        /// built from the separate date and time fields.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
        {
            ((Profile)mapperCfg).CreateMap<BatchDataOfflineAdvice, Unversioned.Interfaces.ISubmission>()
                .ForMember(dst => dst.AmountAuthorised, opt => opt.MapFrom(src => src.AmountAuthorised.HasValue ? AmountConverter.Convert(src.AmountAuthorised, src.TransactionCurrencyCode, (byte)CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits) : null))
                .ForMember(dst => dst.AmountOther, opt => opt.MapFrom(src => src.AmountOther.HasValue ? AmountConverter.Convert(src.AmountOther, src.TransactionCurrencyCode, (byte)CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits) : null))
                .ForMember(dst => dst.AmountRemaining, opt => opt.MapFrom(src => src.AmountRemaining.HasValue ? AmountConverter.Convert(src.AmountRemaining, src.TransactionCurrencyCode, (byte)CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits) : null))
                .ForMember(dst => dst.AmountTip, opt => opt.Ignore()) // Field added in version 0640
                .ForMember(dst => dst.AsrpData, opt => opt.Ignore()) // Field added in version 0640
                .ForMember(dst => dst.ContactlessKernelId, opt => opt.Ignore()) // Field added in version 0640
                .ForMember(dst => dst.IssuerCountryCode, opt => opt.Ignore()) // Field added in version 0640
                .ForMember(dst => dst.Installment, opt => opt.Ignore()) // Field added in version 0640
                .ForMember(dst => dst.OriginalReservationData, opt => opt.Ignore()) // Field added in version 0640
                .ForMember(dst => dst.OriginalTransactionData, opt => opt.Ignore()) // Field added in version 0640
                .ForMember(dst => dst.TransactionAmount, opt => opt.MapFrom(src => src.TransactionAmount.HasValue ? AmountConverter.Convert(src.TransactionAmount, src.TransactionCurrencyCode, (byte)CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits) : null))
                .ForMember(dst => dst.TransactionDateTime, opt => opt.MapFrom(y => ep2DateTimeConverter.Convert(y.TransactionDate, y.TransactionTime)))
                .ForMember(dst => dst.ECommerceCardNumber, opt => opt.Ignore()) // Field added in version 0700
                .ForMember(dst => dst.ElectronicCommerceIndicator, opt => opt.Ignore())
                .ForMember(dst => dst.OriginalTransactionSequenceCounter, opt => opt.Ignore()) // Field added in version 0710
                .ForMember(dst => dst.PosEntryMode, opt => opt.Ignore()) // Field added in version 0710
                .ForMember(dst => dst.AdditionalInfo, opt => opt.Ignore()) // Field added in version 0720
                .ForMember(dst => dst.ApplicationExpirationDate, opt => opt.Ignore()) // Field added in version 0720
                .ForMember(dst => dst.EncryptedApplicationExpirationDate, opt => opt.MapFrom(y => y.ApplicationExpirationDate))
                .ForMember(dst => dst.InAppFlag, opt => opt.Ignore()) // Field added in version 0720
                .ForMember(dst => dst.WalletProvider, opt => opt.Ignore()) // Field added in version 0720
                .ForMember(dst => dst.OriginalSchemeTransactionIdentifier, opt => opt.Ignore()) // Field added in version 0750
                .ForMember(dst => dst.PaymentAccountReference, opt => opt.Ignore()) // Field added in version 0750
                .ForMember(dst => dst.PosTerminalLocation, opt => opt.Ignore()) // Field added in version 0750
                .ForMember(dst => dst.SchemeTransactionIdentifier, opt => opt.Ignore()) // Field added in version 0750
                .ForMember(dst => dst.TransactionReasonCode, opt => opt.Ignore()) // Field added in version 0750
                .ForMember(dst => dst.TokenCryptogram, opt => opt.Ignore()) // Field added in version 0750
                .ForMember(dst => dst.TokenRequestorId, opt => opt.Ignore()) // Field added in version 0750
                .ForMember(dst => dst.MerchantId, opt => opt.Ignore()) // Field added in version 0760
                .ForMember(dst => dst.BrandId, opt => opt.Ignore()) // Field added in version 0760
                .ForMember(dst => dst.CustomerData, opt => opt.Ignore()) // Field added in version 0770
                .ForMember(dst => dst.PartialPurchaseCounter, opt => opt.Ignore()) // Field added in version 0770
                .ForMember(dst => dst.PartialPurchaseFinalFlag, opt => opt.Ignore()) // Field added in version 0770
                .ForMember(dst => dst.DSTransactionId, opt => opt.Ignore()) // Field added in version 0770
                .ForMember(dst => dst.Version3DSecure, opt => opt.Ignore()) // Field added in version 0770
                .ForMember(dst => dst.IsDeferred, opt => opt.Ignore()) // Field added in version 0780
                .ForMember(dst => dst.DeferredAmountAuthorised, opt => opt.Ignore()) // Field added in version 0780
                .ForMember(dst => dst.DeferredTerminalId, opt => opt.Ignore()) // Field added in version 0780
                .ForMember(dst => dst.DeferredTransactionDateTime, opt => opt.Ignore()) // Field added in version 0780
                .ForMember(dst => dst.DeferredTransactionSequenceCounter, opt => opt.Ignore()) // Field added in version 0780
                .ForMember(dst => dst.DeferredSessionKeyCryptogram, opt => opt.Ignore()) // Field added in version 0780
                .ForMember(dst => dst.DeferredTrack2EqData, opt => opt.Ignore()) // Field added in version 0780
                .ForMember(dst => dst.DeferredTransactionReasonCode, opt => opt.Ignore()); // Field added in version 0780

            // Reverse direction, from the version-independent container back to the older format.
            // ParentContainer is ignored here and has to be set by the caller. The unversioned
            // EncryptedApplicationExpirationDate goes back into ApplicationExpirationDate,
            // mirroring the forward map so the field survives a round trip. The single
            // TransactionDateTime is split into separate date and time fields by the same
            // converter that joins them in the forward map, so both directions share one format.
            mapperCfg.CreateMap<Unversioned.Container.BatchDataOfflineAdvice, BatchDataOfflineAdvice>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.ApplicationExpirationDate, opt => opt.MapFrom(src => src.EncryptedApplicationExpirationDate))
                .ForMember(dest => dest.TransactionAmount, opt => opt.MapFrom(src => src.TransactionAmount))
                .ForMember(dest => dest.TransactionCurrencyCode, opt => opt.MapFrom(src => src.TransactionAmount))
                .ForMember(dest => dest.TransactionDate, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime)))
                .ForMember(dest => dest.TransactionTime, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime)))
                ;
        }
    }

}
