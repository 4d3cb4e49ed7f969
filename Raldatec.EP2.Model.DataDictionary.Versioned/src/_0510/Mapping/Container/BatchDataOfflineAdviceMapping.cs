/*
 * Registers two AutoMapper maps between the 0510 wire form of a batch offline advice and the
 * unversioned model, one in each direction. Reading a 0510 advice turns its amounts into converted
 * amounts using the transaction currency's decimal digits, and joins its separate date and time
 * into one value. Writing a 0510 advice splits the unversioned date-time back into EP2 date and
 * time strings. Both maps use the date-time converter passed to the registration method, and most
 * unversioned submission fields have no 0510 source and are ignored.
 */
using System;
using System.Text;
using AutoMapper;
using AutoMapper.Configuration;

using Raldatec.Common.AmountLibrary.Resources;

using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Converter;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Container
{
    /// <summary>
    /// Holds only the static registration method and keeps no state of its own.
    /// </summary>
    public static class BatchDataOfflineAdviceMapping
    {
        /// <summary>
        /// Must run while the configuration expression is being built, before a mapper is created
        /// from it. The converter is captured by the mapping lambdas and used each time a mapping
        /// runs, not at registration, so that single instance serves every later mapping with these
        /// maps.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
        {
            // The destination is the ISubmission interface, so AutoMapper supplies the
            // implementing object. Both amounts are converted against TransactionCurrencyCode, and
            // the decimal digits come from the currency table entry for that code, cast to byte.
            // For a currency whose entry has 2 decimal digits, 2 is passed to
            // AmountConverter.Convert. An amount with no value maps to null, and then the currency
            // table is not consulted for it. The two date and time source fields are merged into
            // TransactionDateTime by the converter. Each ignored member keeps its default on the
            // created object and is not reported as unmapped when the configuration is validated.
            mapperCfg.CreateMap<DataDictionary.Versioned._0510.Container.BatchDataOfflineAdvice, DataDictionary.Unversioned.Interfaces.ISubmission>()
                .ForMember(dst => dst.AmountAuthorised, opt => opt.MapFrom(src => (src.AmountAuthorised.HasValue) ? AmountConverter.Convert(src.AmountAuthorised, src.TransactionCurrencyCode,
                                                                                                        (byte)CurrencyTable.GetCurrency((int)src.TransactionCurrencyCode).DecimalDigits) : null))
                .ForMember(dst => dst.AsrpData, opt => opt.Ignore())
                .ForMember(dst => dst.TransactionAmount, opt => opt.MapFrom(src => (src.TransactionAmount.HasValue) ? AmountConverter.Convert(src.TransactionAmount, src.TransactionCurrencyCode,
                                                                                                        (byte)CurrencyTable.GetCurrency((int)src.TransactionCurrencyCode).DecimalDigits) : null))
                .ForMember(dst => dst.TransactionDateTime, opt => opt.MapFrom(y => ep2DateTimeConverter.Convert(y.TransactionDate, y.TransactionTime)))
                .ForMember(dst => dst.ECommerceCardNumber, opt => opt.Ignore())
                .ForMember(dst => dst.ElectronicCommerceIndicator, opt => opt.Ignore())
                .ForMember(dst => dst.IssuerCountryCode, opt => opt.Ignore())
                .ForMember(dst => dst.Installment, opt => opt.Ignore())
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
                .ForMember(dst => dst.AmountOther, opt => opt.Ignore())
                .ForMember(dst => dst.OriginalReservationEmvData, opt => opt.Ignore())
                .ForMember(dst => dst.OriginalReservationData, opt => opt.Ignore())
                .ForMember(dst => dst.OriginalSchemeTransactionIdentifier, opt => opt.Ignore())
                .ForMember(dst => dst.OriginalTransactionData, opt => opt.Ignore())
                .ForMember(dst => dst.ApplicationConfigurationVersion, opt => opt.Ignore())
                .ForMember(dst => dst.EncryptedApplicationExpirationDate, opt => opt.Ignore())
                .ForMember(dst => dst.InAppFlag, opt => opt.Ignore())
                .ForMember(dst => dst.WalletProvider, opt => opt.Ignore())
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
                .ForMember(dst => dst.Version3DSecure, opt => opt.Ignore())
                .ForMember(dst => dst.IsDeferred, opt => opt.Ignore())
                .ForMember(dst => dst.DeferredAmountAuthorised, opt => opt.Ignore())
                .ForMember(dst => dst.DeferredTerminalId, opt => opt.Ignore())
                .ForMember(dst => dst.DeferredTransactionDateTime, opt => opt.Ignore())
                .ForMember(dst => dst.DeferredTransactionSequenceCounter, opt => opt.Ignore())
                .ForMember(dst => dst.DeferredSessionKeyCryptogram, opt => opt.Ignore())
                .ForMember(dst => dst.DeferredTrack2EqData, opt => opt.Ignore())
                .ForMember(dst => dst.DeferredTransactionReasonCode, opt => opt.Ignore());

            // ParentContainer and AuthorisationTimeMeasurement are ignored and keep their
            // defaults. TransactionAmount and TransactionCurrencyCode are both fed from the
            // unversioned TransactionAmount, so each depends on AutoMapper converting that one
            // value to its own member type. TransactionDate and TransactionTime are produced
            // separately from the same TransactionDateTime by the converter, and each result is
            // cast to string before assignment.
            mapperCfg.CreateMap<DataDictionary.Unversioned.Container.BatchDataOfflineAdvice, DataDictionary.Versioned._0510.Container.BatchDataOfflineAdvice>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.TransactionAmount, opt => opt.MapFrom(src => src.TransactionAmount))
                .ForMember(dest => dest.TransactionCurrencyCode, opt => opt.MapFrom(src => src.TransactionAmount))
                .ForMember(dest => dest.TransactionDate, opt => opt.MapFrom(src => (string)ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime)))
                .ForMember(dest => dest.TransactionTime, opt => opt.MapFrom(src => (string)ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime)))
                .ForMember(dest => dest.AuthorisationTimeMeasurement, opt => opt.Ignore());
        }
    }
}
