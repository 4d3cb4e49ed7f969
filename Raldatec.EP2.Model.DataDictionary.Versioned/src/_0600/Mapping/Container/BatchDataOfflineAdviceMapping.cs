using System;
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using Raldatec.Common.AmountLibrary.Resources;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Container
{
    /// <summary>
    /// This class is manually edited since it is handcrafted mapping containers. This is handcrafted because
    /// sub-containers are null in the unversioned structures and thus not mapped.
    /// </summary>
    public static class BatchDataOfflineAdviceMapping
    {
        /// <summary>
        /// Setup mapping from BatchDataOfflineAdvice v0600 to ISubmission
        /// </summary>
        /// <param name="mapperCfg">
        /// Mapper configuration which is attached the new map
        /// </param> 
        /// <param name="ep2DateTimeConverter">
        /// The converter used to convert between internal dataformat and unversioned date time
        /// </param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg,
            Ep2DateTimeConverter ep2DateTimeConverter)
        {
            //Maps to unversioned payload containe which has multiple transaction

            //V0600 -> Unversioned
            var aifd = mapperCfg.CreateMap<Versioned._0600.Container.BatchDataOfflineAdvice,
                Unversioned.Interfaces.ISubmission>();
            // Every destination member that has no source here is ignored explicitly. Without
            // these entries, AutoMapper configuration validation reports the member as unmapped. A
            // member added to ISubmission needs either a mapping or an ignore in this chain.
            aifd
                .ForMember(dst => dst.AmountAuthorised, opt =>
                {
                    // Converted only when the value is present, so a missing amount stays null and
                    // the currency table is not consulted. The decimal digits come from the
                    // transaction currency code, so a currency with 2 decimal digits passes 2 to
                    // the converter. All three amounts use that same currency and scale.
                    opt.MapFrom(src => src.AmountAuthorised.HasValue  ? Versioned._0600.Mapping.Converter.AmountConverter.Convert(src.AmountAuthorised, src.TransactionCurrencyCode, (byte)CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits) : null);
                })
                .ForMember(dst => dst.AmountOther, opt =>
                {
                    // Uses the same currency and decimal digits as the authorised amount, so both
                    // amounts share one scale.
                    opt.MapFrom(src => src.AmountOther.HasValue ? Versioned._0600.Mapping.Converter.AmountConverter.Convert(src.AmountOther, src.TransactionCurrencyCode, (byte)CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits) : null);
                })
                .ForMember(dst => dst.AsrpData, opt =>
                {
                    // AID based data not supported in offline
                    opt.Ignore();
                })
                .ForMember(dst => dst.ContactlessKernelId, opt =>
                {
                    // AID based data not supported in offline
                    opt.Ignore();
                })
                .ForMember(dst => dst.TransactionAmount, opt =>
                {
                    // This is the main amount and follows the same null and currency rule as the
                    // other two amounts. Changing the scale source here without changing the
                    // others would put the three amounts on different scales.
                    opt.MapFrom(src => src.TransactionAmount.HasValue ? Versioned._0600.Mapping.Converter.AmountConverter.Convert(src.TransactionAmount, src.TransactionCurrencyCode, (byte)CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits) : null);
                })
                .ForMember(dst => dst.TransactionDateTime, opt =>
                {
                    // The version 0600 record keeps date and time in separate fields, and they are
                    // joined into one value here. The reverse map splits that value again with the
                    // same converter instance, so both directions share one format.
                    opt.MapFrom(y => ep2DateTimeConverter.Convert(y.TransactionDate, y.TransactionTime));
                })
                .ForMember(dst => dst.ECommerceCardNumber, opt =>
                {
                    // eCommerce not supported in offline. So Set to null
                    opt.Ignore();
                })
                .ForMember(dst => dst.ElectronicCommerceIndicator, opt =>
                {
                    // eCommerce not supported in offline. So Set to null
                    opt.Ignore();
                })
                .ForMember(dst => dst.IssuerCountryCode, opt =>
                {
                    // Not supported in v0600
                    opt.Ignore();
                })
                .ForMember(dst => dst.Installment, opt =>
                {
                    // Not supported in offline
                    opt.Ignore();
                })
                .ForMember(dst => dst.OriginalReservationData, opt =>
                {
                    // No original data will be present in a standalone offline transaction
                    opt.Ignore();
                })
                .ForMember(dst => dst.OriginalSchemeTransactionIdentifier, opt =>
                {
                    // Not supported in v0600
                    opt.Ignore();
                })
                .ForMember(dst => dst.DSTransactionId, opt =>
                {
                    // Not supported in v0600
                    opt.Ignore();
                })
                .ForMember(dst => dst.OriginalTransactionData, opt =>
                {
                    // This will be processed in the list
                    opt.Ignore();
                })
                .ForMember(dst => dst.OriginalTransactionSequenceCounter, opt =>
                {
                    // This will be processed in the list
                    opt.Ignore();
                })
                .ForMember(dst => dst.PartialPurchaseCounter, opt =>
                {
                    // Not supported in v0600
                    opt.Ignore();
                })
                .ForMember(dst => dst.PartialPurchaseFinalFlag, opt =>
                {
                    // Not supported in v0600
                    opt.Ignore();
                })
                .ForMember(dst => dst.PaymentAccountReference, opt =>
                {
                    // eCommerce not supported in offline. So Set to null
                    opt.Ignore();
                })
                .ForMember(dst => dst.PetrolPosdData, opt =>
                {
                    //Only ePayment
                    opt.Ignore();
                })
                .ForMember(dst => dst.PosEntryMode, opt =>
                {
                    //ignore, since some fields are not supported in v0600
                    opt.Ignore();
                })
                .ForMember(dst => dst.AdditionalInfo, opt =>
                {
                    //This will be processed at list level
                    opt.Ignore();
                })
                .ForMember(dst => dst.AmountRemaining, opt =>
                {
                    // Only used for partial approvals in ePayment
                    opt.Ignore();
                })
                .ForMember(dst => dst.AmountTip, opt =>
                {
                    //ignore since tip is mapped at list level (petrolposdData)
                    opt.Ignore();
                })
                .ForMember(dst => dst.Wallet, opt =>
                {
                    // Since this data is for cardholder identification and not supported in offline
                    opt.Ignore();
                })
                .ForMember(dst => dst.RestrictionsPerAid, opt =>
                {
                    // AID based data not supported in offline
                    opt.Ignore();
                })
                .ForMember(dst => dst.EncryptedApplicationExpirationDate, opt =>
                {
                    // Not sent since PAN is not sent
                    opt.Ignore();
                })
                .ForMember(dst => dst.InAppFlag, opt =>
                {
                    // Not supported in v0600
                    opt.Ignore();
                }).ForMember(dst => dst.WalletProvider, opt =>
                {
                    // Not supported in v0600
                    opt.Ignore();
                }).ForMember(dst => dst.PosTerminalLocation, opt =>
                {
                    // Ignored, so no terminal location reaches the submission from an offline
                    // advice.
                    opt.Ignore();
                }).ForMember(dst => dst.SchemeTransactionIdentifier, opt =>
                {
                    // Not supported in v0600
                    opt.Ignore();
                }).ForMember(dst => dst.TransactionReasonCode, opt =>
                {
                    // Not supported in v0600
                    opt.Ignore();
                }).ForMember(dst => dst.TokenCryptogram, opt =>
                {
                    // Not supported in v0600
                    opt.Ignore();
                }).ForMember(dst => dst.TokenRequestorId, opt =>
                {
                    // Not supported in v0600
                    opt.Ignore();
                }).ForMember(dst => dst.MerchantId, opt =>
                {
                    // Not supported in v0600
                    opt.Ignore();
                }).ForMember(dst => dst.BrandId, opt =>
                {
                    // Not supported in v0600
                    opt.Ignore();
                })
                .ForMember(dst => dst.CustomerData, opt =>
                {
                    // Not supported in v0600
                    opt.Ignore();
                })
                .ForMember(dst => dst.Version3DSecure, opt =>
                {
                    // Ignored, so the submission never carries a 3-D Secure version from this
                    // record.
                    opt.Ignore();
                })
                .ForMember(dst => dst.IsDeferred, opt =>
                {
                    // Ignored together with the Deferred members below, so an offline advice is
                    // never marked as deferred through this map.
                    opt.Ignore();
                })
            .ForMember(dst => dst.DeferredAmountAuthorised, opt =>
            {
                // Not supported in v0600
                opt.Ignore();
            }).ForMember(dst => dst.DeferredTerminalId, opt =>
            {
                // Not supported in v0600
                opt.Ignore();
            }).ForMember(dst => dst.DeferredTransactionDateTime, opt =>
            {
                // Not supported in v0600
                opt.Ignore();
            }).ForMember(dst => dst.DeferredTransactionSequenceCounter, opt =>
            {
                // Not supported in v0600
                opt.Ignore();
            }).ForMember(dst => dst.DeferredSessionKeyCryptogram, opt =>
            {
                // Not supported in v0600
                opt.Ignore();
            }).ForMember(dst => dst.DeferredTrack2EqData, opt =>
            {
                // Not supported in v0600
                opt.Ignore();
            }).ForMember(dst => dst.DeferredTransactionReasonCode, opt =>
            {
                // Not supported in v0600
                opt.Ignore();

            });


            //Unversioned -> V0600
            mapperCfg.CreateMap<Unversioned.Container.BatchDataOfflineAdvice,
                    Versioned._0600.Container.BatchDataOfflineAdvice>()
                .ForMember(dest => dest.ParentContainer, opt =>
                {
                    // The parent link belongs to the versioned object graph and is not copied from
                    // the unversioned container. Mapping it would pull the source's container
                    // structure into the versioned tree.
                    opt.Ignore();
                })
                .ForMember(dest => dest.TransactionAmount, opt =>
                {
                    // Set internally
                    opt.MapFrom(src => src.TransactionAmount);
                })
                .ForMember(dest => dest.TransactionCurrencyCode, opt =>
                {
                    // set internally
                    opt.MapFrom(src => src.TransactionAmount);
                })
                .ForMember(dest => dest.TransactionDate, opt =>
                {
                    // The date and the time are both taken from the single TransactionDateTime
                    // value. Changing how one part is produced without the other can leave a date
                    // and a time that no longer describe the same moment.
                    opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime)); ;
                })
            .ForMember(dest => dest.TransactionTime, opt =>
            {
                // This pairs with the date conversion above and must use the same source value and
                // converter.
                opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime)); ;
            });
        }
    }
}
