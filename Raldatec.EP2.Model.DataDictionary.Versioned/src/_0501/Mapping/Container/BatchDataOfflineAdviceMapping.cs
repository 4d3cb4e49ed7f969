/*
 * Registers two AutoMapper maps for the offline-advice batch container of the 0501 data
 * dictionary: one from the versioned container to the unversioned submission interface, and one
 * from the unversioned container back to the versioned container. The caller's date/time converter
 * is captured in both maps' lambdas, so that one instance is invoked each time a mapping runs, not
 * only at registration. In the outbound direction, amounts are rebuilt using the currency's
 * decimal digits and the date and time are merged. In the inbound direction, the single timestamp
 * is split back into date and time.
 */
using System;
using System.Text;
using Raldatec.EP2.Model.DataDictionary.Versioned;
using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.Security;
using Ep2Unversioned = Raldatec.EP2.Model.DataDictionary.Unversioned;
using Ep2Versioned = Raldatec.EP2.Model.DataDictionary.Versioned;
using Raldatec.Common.AmountLibrary.Resources;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Container
{
    /// <summary>
    /// Holds no state; its only job is adding maps to a configuration passed in by the caller.
    /// </summary>
    public static class BatchDataOfflineAdviceMapping
    {
        /// <summary>
        /// Must run before the configuration is built into a mapper, because maps added afterwards
        /// are not part of it. The converter is not checked for null here, so a null one fails only
        /// when a date or time member is mapped.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
        {
            // Amounts are converted only when the nullable source has a value, so an absent amount
            // maps to null and CurrencyTable is never consulted for it. Otherwise the
            // decimal-digit count is looked up from the transaction currency code and narrowed to
            // a byte; for a currency listing 2 decimal digits, the converter receives 2. The
            // separate transaction date and time are merged into one destination value through the
            // shared converter. Every ignored member keeps its default on the destination, and
            // ignoring it also stops AutoMapper's configuration validation from reporting it as
            // unmapped.
            mapperCfg.CreateMap<Ep2Versioned._0501.Container.BatchDataOfflineAdvice, Unversioned.Interfaces.ISubmission>()
                .ForMember(dst => dst.AmountAuthorised, opt => opt.MapFrom(src => src.AmountAuthorised.HasValue ? Converter.AmountConverter.Convert(src.AmountAuthorised, src.TransactionCurrencyCode, (byte)CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits) : null))
                .ForMember(dst => dst.AsrpData, opt => opt.Ignore())
                .ForMember(dst => dst.TransactionAmount, opt => opt.MapFrom(src => src.TransactionAmount.HasValue ? Converter.AmountConverter.Convert(src.TransactionAmount, src.TransactionCurrencyCode, (byte)CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits) : null))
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


            // ParentContainer is ignored, so the new versioned container is not attached to a
            // parent by this map. AuthorisationTimeMeasurement is likewise left at its default.
            // Both TransactionAmount and TransactionCurrencyCode are taken from the source's
            // TransactionAmount member, so their values depend on how the configuration maps that
            // member's type to each destination type. The single TransactionDateTime is split into
            // the separate date and time fields by two calls on the same converter.
            mapperCfg.CreateMap<Unversioned.Container.BatchDataOfflineAdvice, Ep2Versioned._0501.Container.BatchDataOfflineAdvice>()
                // handle ep2 container
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.TransactionAmount, opt => opt.MapFrom(src => src.TransactionAmount))
                .ForMember(dest => dest.TransactionCurrencyCode, opt => opt.MapFrom(src => src.TransactionAmount))
                .ForMember(dest => dest.TransactionDate, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime)))
                .ForMember(dest => dest.TransactionTime, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime)))
                .ForMember(dest => dest.AuthorisationTimeMeasurement, opt => opt.Ignore())
                ;
        }
    }
}
