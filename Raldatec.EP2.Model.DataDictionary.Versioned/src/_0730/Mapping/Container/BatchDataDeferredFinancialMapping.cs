/*
 * Registers the AutoMapper maps that translate a deferred financial batch record between this
 * versioned container and the unversioned model, in both directions. The first map flattens the
 * versioned `BatchDataDeferredFinancial`, with its nested `DeferredDataElements`, into an
 * `ISubmission`: shared fields come from the outer record, deferred ones come from the nested
 * block, and many submission members are ignored. The second and third maps run the other way: an
 * unversioned `BatchDataFinancial` becomes a versioned record, and the same source object also
 * fills the nested deferred block. Every date and time conversion goes through the one
 * `Ep2DateTimeConverter` passed in. Every amount goes through `AmountConverter`, using the decimal
 * digits of the transaction currency.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.Common.AmountLibrary.Resources;
using System;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using u = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using v = Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Interfaces;
using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container;
using BatchDataFinancial = Raldatec.EP2.Model.DataDictionary.Unversioned.Container.BatchDataFinancial;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Container {
    /// <summary>
    /// Holds no state; its only job is to add the deferred-financial maps to a shared mapper
    /// configuration.
    /// </summary>
    public static class BatchDataDeferredFinancialMapping {
        /// <summary>
        /// Adds three maps to `mapperCfg`. The lambdas capture `ep2DateTimeConverter`, so that same
        /// instance does every date and time split or join whenever these maps run later, not only
        /// while they are being registered.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter) {
            mapperCfg.CreateMap<BatchDataDeferredFinancial, ISubmission>()
                .ForMember(dst => dst.AdditionalInfo,
                   opt => { opt.Ignore(); })
                .ForMember(dst => dst.AmountAuthorised,
                   opt => opt.MapFrom(src => src.AmountAuthorised.HasValue ? AmountConverter.Convert(src.AmountAuthorised, src.TransactionCurrencyCode, (byte)CurrencyTable.GetCurrency((int)src.TransactionCurrencyCode).DecimalDigits) : null))
                .ForMember(dst => dst.AmountOther,
                   opt => { opt.Ignore(); })
                .ForMember(dst => dst.AmountRemaining,
                   opt => { opt.Ignore(); })
                .ForMember(dst => dst.AmountTip,
                   opt => { opt.Ignore(); })
                .ForMember(dst => dst.ApplicationCryptogram,
                   opt => { opt.Ignore(); })
                .ForMember(dst => dst.ApplicationEffectiveDate,
                   opt => { opt.Ignore(); })
                .ForMember(dst => dst.AsrpData,
                   opt => { opt.Ignore(); })
                .ForMember(dst => dst.EncryptedApplicationExpirationDate,
                   opt => { opt.Ignore(); })
                .ForMember(dst => dst.ApplicationExpirationDate,
                   opt => { opt.Ignore(); })
                .ForMember(dst => dst.Aid,
                    opt => opt.MapFrom(src => src.DeferredDataElements.Aid))
                .ForMember(dst => dst.ApplicationInterchangeProfile,
                    opt => { opt.Ignore(); })
                .ForMember(dst => dst.ApplicationPanSequenceNumber,
                    opt => opt.MapFrom(src => src.DeferredDataElements.ApplicationPanSequenceNumber))
                .ForMember(dst => dst.ApplicationPan,
                    opt => { opt.Ignore(); })
                .ForMember(dst => dst.ApplicationTransactionCounter,
                    opt => opt.MapFrom(src => src.DeferredDataElements.ApplicationTransactionCounter))
                .ForMember(dst => dst.ContactlessCustomerExclusiveData,
                    opt => opt.MapFrom(src => src.DeferredDataElements.ContactlessCustomerExclusiveData))
                .ForMember(dst => dst.ContactlessFormFactorIndicator,
                    opt => opt.MapFrom(src => src.DeferredDataElements.ContactlessFormFactorIndicator))
                .ForMember(dst => dst.ContactlessKernelId,
                    opt => opt.MapFrom(src => src.DeferredDataElements.ContactlessKernelId))
                .ForMember(dst => dst.ContactlessTerminalCapabilities,
                    opt => opt.MapFrom(src => src.DeferredDataElements.ContactlessTerminalCapabilities))
                .ForMember(dst => dst.ContactlessThirdPartyData,
                    opt => opt.MapFrom(src => src.DeferredDataElements.ContactlessThirdPartyData))
                .ForMember(dst => dst.CryptogramInformationData,
                    opt => opt.MapFrom(src => src.DeferredDataElements.CryptogramInformationData))
                .ForMember(dst => dst.CustomerData,
                    opt => opt.MapFrom(src => src.DeferredDataElements.CustomerData))
                .ForMember(dst => dst.CardholderVerificationMethodResults,
                    opt => opt.MapFrom(src => src.DeferredDataElements.CardholderVerificationMethodResults))
                .ForMember(dst => dst.DSTransactionId,
                    opt => opt.Ignore())
                .ForMember(dst => dst.ECommerceCardNumber,
                    opt => opt.Ignore())
                .ForMember(dst => dst.ElectronicCommerceIndicator,
                    opt => { opt.Ignore(); })
                .ForMember(dst => dst.Installment,
                    opt => { opt.Ignore(); })
                .ForMember(dst => dst.IssuerApplicationData,
                    opt => opt.MapFrom(src => src.DeferredDataElements.IssuerApplicationData))
                .ForMember(dst => dst.IssuerScriptResults,
                    opt => opt.Ignore())
                .ForMember(dst => dst.OriginalReservationData,
                   opt => { opt.Ignore(); })
                .ForMember(dst => dst.OriginalReservationEmvData,
                   opt => { opt.Ignore(); })
                .ForMember(dst => dst.OriginalSchemeTransactionIdentifier,
                    opt => { opt.Ignore(); })
                .ForMember(dst => dst.OriginalTransactionData,
                   opt => { opt.Ignore(); })
                .ForMember(dst => dst.OriginalTransactionSequenceCounter,
                    opt => { opt.Ignore(); })
                .ForMember(dst => dst.PartialPurchaseCounter,
                    opt => { opt.Ignore(); })
                .ForMember(dst => dst.PartialPurchaseFinalFlag,
                    opt => { opt.Ignore(); })
                .ForMember(dst => dst.PaymentAccountReference,
                    opt => opt.MapFrom(src => src.DeferredDataElements.PaymentAccountReference))
                .ForMember(dst => dst.PetrolPosdData,
                    opt => { opt.Ignore(); })
                .ForMember(dst => dst.PosEntryMode,
                    opt => opt.MapFrom(src => src.DeferredDataElements.PosEntryMode))
                .ForMember(dst => dst.RestrictionsPerAid,
                    opt => opt.Ignore())
                .ForMember(dst => dst.SchemeTransactionIdentifier,
                    opt => { opt.Ignore(); })
                .ForMember(dst => dst.SessionKeyCryptogram,
                    opt => opt.MapFrom(src => src.SessionKeyCryptogram))
                .ForMember(dst => dst.ServiceCode,
                    opt => { opt.Ignore(); })
                .ForMember(dst => dst.TerminalVerificationResults,
                    opt => opt.MapFrom(src => src.DeferredDataElements.TerminalVerificationResults))
                .ForMember(dst => dst.TokenCryptogram,
                    opt => { opt.Ignore(); })
                .ForMember(dst => dst.TokenRequestorId,
                    opt => { opt.Ignore(); })
                .ForMember(dst => dst.TransactionDateTime,
                    opt => opt.MapFrom(src => ep2DateTimeConverter.Convert(src.TransactionDate, src.TransactionTime)))
                .ForMember(dst => dst.TransactionReasonCode,
                    opt => opt.MapFrom(src => src.TransactionReasonCode))
                .ForMember(dst => dst.TransactionTypeExtension,
                    opt => opt.MapFrom(src => src.DeferredDataElements.TransactionTypeExtension))
                .ForMember(dst => dst.TransactionAmount,
                    opt => opt.MapFrom(src => src.TransactionAmount.HasValue ? AmountConverter.Convert(src.TransactionAmount, src.TransactionCurrencyCode, (byte)CurrencyTable.GetCurrency((int)src.TransactionCurrencyCode).DecimalDigits) : null))
                .ForMember(dst => dst.UnpredictableNumber,
                    opt => opt.MapFrom(src => src.DeferredDataElements.UnpredictableNumber))
                .ForMember(dst => dst.Wallet,
                    opt => opt.MapFrom(src => src.DeferredDataElements.Wallet))
                .ForMember(dst => dst.InAppFlag,
                    opt => { opt.Ignore(); })
                .ForMember(dst => dst.WalletProvider,
                    opt => { opt.Ignore(); })
                .ForMember(dst => dst.PosTerminalLocation,
                    opt => { opt.Ignore(); })
                .ForMember(dst => dst.BrandId,
                    opt => { opt.Ignore(); })
                .ForMember(dst => dst.MerchantId,
                   opt => { opt.Ignore(); })
                .ForMember(dst => dst.Version3DSecure,
                    opt => { opt.Ignore(); })
                // Deferred properties.
                .ForMember(dst => dst.IsDeferred,
                    opt => opt.MapFrom(src => true))
                .ForMember(dst => dst.DeferredAmountAuthorised,
                   opt => opt.MapFrom(src => src.DeferredDataElements.AmountAuthorised.HasValue ? AmountConverter.Convert(src.DeferredDataElements.AmountAuthorised, src.TransactionCurrencyCode, (byte)CurrencyTable.GetCurrency((int)src.TransactionCurrencyCode).DecimalDigits) : null))
                .ForMember(dst => dst.DeferredTerminalId,
                    opt => opt.MapFrom(src => src.DeferredDataElements.TerminalId))
                .ForMember(dst => dst.DeferredTransactionDateTime,
                    opt => opt.MapFrom(src => ep2DateTimeConverter.Convert(src.DeferredDataElements.TransactionDate, src.DeferredDataElements.TransactionTime)))
                .ForMember(dst => dst.DeferredTransactionSequenceCounter,
                    opt => opt.MapFrom(src => src.DeferredDataElements.TransactionSequenceCounter))
                .ForMember(dst => dst.DeferredTrack2EqData,
                    opt => opt.MapFrom(src => src.DeferredDataElements.Track2EquivalentData))
                .ForMember(dst => dst.DeferredSessionKeyCryptogram,
                    opt => opt.MapFrom(src => src.DeferredDataElements.SessionKeyCryptogram))
                .ForMember(dst => dst.DeferredTransactionReasonCode,
                    opt => opt.MapFrom(src => src.DeferredDataElements.TransactionReasonCode))
                ;
            // Unversioned to versioned. `MapFrom(src => src)` hands the whole `BatchDataFinancial`
            // to AutoMapper for `DeferredDataElements`, so the nested block is built by the
            // `BatchDataFinancial` to `DeferredDataElements` map registered next.
            // `TransactionDateTime` is split into the separate Ep2 date and time fields.
            // `TransactionCurrencyCode` is taken from the `TransactionAmount` value rather than
            // from a currency field. `ParentContainer` is not set by this map. Members not named
            // here, such as the amounts, follow AutoMapper's default matching by name.
            mapperCfg.CreateMap<BatchDataFinancial, BatchDataDeferredFinancial>()
                .ForMember(dst => dst.ParentContainer,
                    opt => opt.Ignore())
                .ForMember(dst => dst.DeferredDataElements,
                    opt => opt.MapFrom(src => src))
                .ForMember(dst => dst.TransactionTime,
                    opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime)))
                .ForMember(dst => dst.TransactionDate,
                    opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime)))
                .ForMember(dest => dest.TransactionCurrencyCode,
                    opt => opt.MapFrom(src => src.TransactionAmount))
                ;
            // Builds the nested deferred block from the same unversioned source. Each unversioned
            // `Deferred*` member goes to the matching plain-named field here, which mirrors the
            // deferred section of the first map. `DeferredTransactionDateTime` is split into the
            // separate Ep2 date and time fields, and `DeferredTrack2EqData` goes to
            // `Track2EquivalentData`. `AmountAuthorised` is copied from `DeferredAmountAuthorised`
            // without a call to `AmountConverter`. `TransactionCurrencyCode` is again taken from
            // the outer `TransactionAmount`, so the nested block and the outer record get the
            // currency from the same amount. Fields the first map reads from this block without a
            // deferred prefix, such as `Aid`, `PosEntryMode` and `UnpredictableNumber`, are left
            // to name matching against the unversioned members of the same name. `ParentContainer`
            // is not set by this map either.
            mapperCfg.CreateMap<BatchDataFinancial, DeferredDataElements>()
                .ForMember(dst => dst.ParentContainer,
                    opt => opt.Ignore())
                .ForMember(dst => dst.AmountAuthorised,
                    opt => opt.MapFrom(src => src.DeferredAmountAuthorised))
                .ForMember(dst => dst.SessionKeyCryptogram,
                    opt => opt.MapFrom(src => src.DeferredSessionKeyCryptogram))
                .ForMember(dst => dst.TerminalId,
                    opt => opt.MapFrom(src => src.DeferredTerminalId))
                .ForMember(dst => dst.TransactionSequenceCounter,
                    opt => opt.MapFrom(src => src.DeferredTransactionSequenceCounter))
                .ForMember(dst => dst.TransactionDate,
                    opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.DeferredTransactionDateTime)))
                .ForMember(dst => dst.TransactionTime,
                    opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.DeferredTransactionDateTime)))
                .ForMember(dst => dst.Track2EquivalentData,
                    opt => opt.MapFrom(src => src.DeferredTrack2EqData))
                .ForMember(dst => dst.TransactionReasonCode,
                    opt => opt.MapFrom(src => src.DeferredTransactionReasonCode))
                .ForMember(dst => dst.TransactionCurrencyCode,
                    opt => opt.MapFrom(src => src.TransactionAmount))
                ;
        }
    }
}
