/*
 * Registers two AutoMapper maps for the 0531 batch financial container: one from the versioned
 * container to the ISubmission interface, and one from the unversioned container back to the
 * versioned one. Amount fields are rebuilt with the transaction currency's decimal digits. The
 * single date-time on one side is joined from, or split into, separate date and time fields on the
 * other. Both directions share the same Ep2DateTimeConverter, whose lambdas run only when an
 * object is actually mapped, not while the maps are registered.
 */
using System;
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Common;
using Raldatec.Common.AmountLibrary.Resources;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Interfaces;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using Raldatec.EP2.Model.Security;
using UnversionedBatchDataFinancial = Raldatec.EP2.Model.DataDictionary.Unversioned.Container.BatchDataFinancial;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container
{
    /// <summary>
    /// Holds no state; its only job is to add maps to a configuration expression supplied by the
    /// caller.
    /// </summary>
    public static class BatchDataFinancialMapping
    {
        /// <summary>
        /// Must run before a MapperConfiguration is built from mapperCfg, or these maps are not
        /// part of it. The converter is captured by the lambdas below, so it has to stay usable for
        /// as long as the resulting mapper is in use.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
        {
            // Members not named here are mapped by AutoMapper's name matching. Each Ignore marks
            // an ISubmission member this version does not fill, so configuration validation does
            // not report it as unmapped. Each amount is converted only when it has a value, so for
            // a null amount CurrencyTable.GetCurrency is never called and the destination stays
            // null. When it is called, the currency's DecimalDigits is cast to byte and passed
            // with the currency code; a currency with two decimal digits, for example, passes 2.
            // TransactionDateTime is built from the separate TransactionDate and TransactionTime
            // fields.
            mapperCfg.CreateMap<BatchDataFinancial, ISubmission>()
                .ForMember(dst => dst.AdditionalInfo, opt => opt.Ignore())
                .ForMember(dst => dst.AmountAuthorised, opt => opt.MapFrom(src => 
                    src.AmountAuthorised.HasValue 
                        ? AmountConverter.Convert(src.AmountAuthorised, src.TransactionCurrencyCode, (byte)CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits) 
                        : null))
                .ForMember(dst => dst.AmountOther, opt => opt.MapFrom(src => 
                    src.AmountOther.HasValue 
                        ? AmountConverter.Convert(src.AmountOther, src.TransactionCurrencyCode, (byte)CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits) 
                        : null))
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
                .ForMember(dst => dst.Installment, opt => opt.Ignore())
                .ForMember(dst => dst.OriginalReservationData, opt => opt.Ignore())
                .ForMember(dst => dst.OriginalSchemeTransactionIdentifier, opt => opt.Ignore())
                .ForMember(dst => dst.OriginalTransactionData, opt => opt.Ignore())
                .ForMember(dst => dst.PaymentAccountReference, opt => opt.Ignore())
                .ForMember(dst => dst.PetrolPosdData, opt => opt.Ignore())
                .ForMember(dst => dst.PosTerminalLocation, opt => opt.Ignore())
                .ForMember(dst => dst.RestrictionsPerAid, opt => opt.Ignore())
                .ForMember(dst => dst.SchemeTransactionIdentifier, opt => opt.Ignore())
                .ForMember(dst => dst.TransactionAmount, opt => opt.MapFrom(src => 
                    src.TransactionAmount.HasValue 
                        ? AmountConverter.Convert(src.TransactionAmount, src.TransactionCurrencyCode, (byte)CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits) 
                        : null))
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

            // ParentContainer is ignored because the unversioned source has no matching value, so
            // it is left for the caller to set. The date-time is split into date and time with
            // ConvertToEp2Date and ConvertToEp2Time, the reverse of the join done in the first
            // map.
            mapperCfg.CreateMap<UnversionedBatchDataFinancial, BatchDataFinancial>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.TransactionAmount, opt => opt.MapFrom(src => src.TransactionAmount))
                .ForMember(dest => dest.TransactionCurrencyCode, opt => opt.MapFrom(src => src.TransactionAmount))
                .ForMember(dest => dest.TransactionDate, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime)))
                .ForMember(dest => dest.TransactionTime, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime)));
        }
    }
}
