/*
 * Registers three AutoMapper maps that translate deferred financial batch records between the 0720
 * versioned container model and the unversioned submission and batch model. The first map flattens
 * a BatchDataDeferredFinancial into ISubmission. It takes amounts, date, time, reason code and
 * session key cryptogram from the outer container, takes most card and terminal data from the
 * nested DeferredDataElements, and fills the Deferred-prefixed members from that nested element's
 * own fields. The second and third maps run the other way: a BatchDataFinancial fills the outer
 * container, and the same source object is mapped again to build the nested element. The shared
 * Ep2DateTimeConverter is captured by the member lambdas, so it is called each time a map
 * executes, not while the configuration is built.
 */
using System;
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Converter;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Container
{
    public static class BatchDataDeferredFinancialMapping
    {
        /// <summary>
        /// Only adds map definitions, so it must run on the configuration expression before the
        /// mapper configuration is built. The converter instance must stay usable for as long as
        /// the resulting mapper is used, because the lambdas below hold on to it.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
        {
            // Each destination member listed here is either mapped or ignored explicitly. An
            // ISubmission member left out of this list would fall back to AutoMapper's same-name
            // matching against the container, or be reported as unmapped by configuration
            // validation.
            mapperCfg.CreateMap<_0720.Container.BatchDataDeferredFinancial, Unversioned.Interfaces.ISubmission>()
                .ForMember(dst => dst.AdditionalInfo, opt =>
                {
                    // An ignored member keeps whatever value the destination already has, which is
                    // the default for a newly created destination, and configuration validation
                    // skips it.
                    opt.Ignore();
                })
                .ForMember(dst => dst.AmountAuthorised, opt =>
                {
                    // The ternary does the currency-table lookup only when an amount is present; a
                    // null amount maps straight to null. For a present amount, the decimal digit
                    // count comes from the container's TransactionCurrencyCode: a currency whose
                    // entry has 2 decimal digits passes byte 2 to AmountConverter with the raw
                    // amount. The unchecked cast narrows the digit count to a byte without an
                    // overflow check.
                    opt.MapFrom(src => src.AmountAuthorised.HasValue ?
                        AmountConverter.Convert(src.AmountAuthorised, src.TransactionCurrencyCode, unchecked((byte)Raldatec.Common.AmountLibrary.Resources.CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits)) :
                        null);
                })
                .ForMember(dst => dst.AmountOther, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.AmountRemaining, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.AmountTip, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.ApplicationCryptogram, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.ApplicationEffectiveDate, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.AsrpData, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.EncryptedApplicationExpirationDate, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.ApplicationExpirationDate, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.Aid, opt =>
                {
                    // From here on, most EMV and contactless data is read from the nested
                    // DeferredDataElements rather than the outer container.
                    opt.MapFrom(src => src.DeferredDataElements.Aid);
                })
                .ForMember(dst => dst.ApplicationInterchangeProfile, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.ApplicationPanSequenceNumber, opt =>
                {
                    opt.MapFrom(src => src.DeferredDataElements.ApplicationPanSequenceNumber);
                })
                .ForMember(dst => dst.ApplicationPan, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.ApplicationTransactionCounter, opt =>
                {
                    opt.MapFrom(src => src.DeferredDataElements.ApplicationTransactionCounter);
                })
                .ForMember(dst => dst.ContactlessCustomerExclusiveData, opt =>
                {
                    opt.MapFrom(src => src.DeferredDataElements.ContactlessCustomerExclusiveData);
                })
                .ForMember(dst => dst.ContactlessFormFactorIndicator, opt =>
                {
                    opt.MapFrom(src => src.DeferredDataElements.ContactlessFormFactorIndicator);
                })
                .ForMember(dst => dst.ContactlessKernelId, opt =>
                {
                    opt.MapFrom(src => src.DeferredDataElements.ContactlessKernelId);
                })
                .ForMember(dst => dst.ContactlessTerminalCapabilities, opt =>
                {
                    opt.MapFrom(src => src.DeferredDataElements.ContactlessTerminalCapabilities);
                })
                .ForMember(dst => dst.ContactlessThirdPartyData, opt =>
                {
                    opt.MapFrom(src => src.DeferredDataElements.ContactlessThirdPartyData);
                })
                .ForMember(dst => dst.CryptogramInformationData, opt =>
                {
                    opt.MapFrom(src => src.DeferredDataElements.CryptogramInformationData);
                })
                .ForMember(dst => dst.CustomerData, opt =>
                {
                    opt.MapFrom(src => src.DeferredDataElements.CustomerData);
                })
                .ForMember(dst => dst.CardholderVerificationMethodResults, opt =>
                {
                    opt.MapFrom(src => src.DeferredDataElements.CardholderVerificationMethodResults);
                })
                .ForMember(dst => dst.DSTransactionId, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.ECommerceCardNumber, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.ElectronicCommerceIndicator, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.Installment, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.IssuerApplicationData, opt =>
                {
                    opt.MapFrom(src => src.DeferredDataElements.IssuerApplicationData);
                })
                .ForMember(dst => dst.IssuerScriptResults, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.OriginalReservationData, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.OriginalReservationEmvData, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.OriginalSchemeTransactionIdentifier, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.OriginalTransactionData, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.OriginalTransactionSequenceCounter, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.PartialPurchaseCounter, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.PartialPurchaseFinalFlag, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.PaymentAccountReference, opt =>
                {
                    opt.MapFrom(src => src.DeferredDataElements.PaymentAccountReference);
                })
                .ForMember(dst => dst.PetrolPosdData, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.PosEntryMode, opt =>
                {
                    opt.MapFrom(src => src.DeferredDataElements.PosEntryMode);
                })
                .ForMember(dst => dst.RestrictionsPerAid, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.SchemeTransactionIdentifier, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.SessionKeyCryptogram, opt =>
                {
                    // Read from the outer container, while DeferredSessionKeyCryptogram further
                    // down comes from the nested element, so the submission can carry two
                    // different cryptograms.
                    opt.MapFrom(src => src.SessionKeyCryptogram);
                })
                .ForMember(dst => dst.ServiceCode, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.TerminalVerificationResults, opt =>
                {
                    opt.MapFrom(src => src.DeferredDataElements.TerminalVerificationResults);
                })
                .ForMember(dst => dst.TokenCryptogram, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.TokenRequestorId, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.TransactionDateTime, opt =>
                {
                    // Joins the container's separate ep2 date and time fields into one value. The
                    // reverse map splits it again with ConvertToEp2Date and ConvertToEp2Time, so
                    // these calls must stay inverse to each other for a round trip to keep the
                    // timestamp.
                    opt.MapFrom(src => ep2DateTimeConverter.Convert(src.TransactionDate, src.TransactionTime));
                })
                .ForMember(dst => dst.TransactionReasonCode, opt =>
                {
                    // Outer reason code; the nested element's reason code goes to
                    // DeferredTransactionReasonCode instead.
                    opt.MapFrom(src => src.TransactionReasonCode);
                })
                .ForMember(dst => dst.TransactionTypeExtension, opt =>
                {
                    opt.MapFrom(src => src.DeferredDataElements.TransactionTypeExtension);
                })
                .ForMember(dst => dst.TransactionAmount, opt =>
                {
                    // Uses the same null handling and currency scaling as AmountAuthorised, with
                    // the outer container's currency code.
                    opt.MapFrom(src => src.TransactionAmount.HasValue ?
                        AmountConverter.Convert(src.TransactionAmount, src.TransactionCurrencyCode, unchecked((byte)Raldatec.Common.AmountLibrary.Resources.CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits)) :
                        null);
                })
                .ForMember(dst => dst.UnpredictableNumber, opt =>
                {
                    opt.MapFrom(src => src.DeferredDataElements.UnpredictableNumber);
                })
                .ForMember(dst => dst.Wallet, opt =>
                {
                    opt.MapFrom(src => src.DeferredDataElements.Wallet);
                })
                .ForMember(dst => dst.InAppFlag, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.WalletProvider, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.PosTerminalLocation, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.BrandId, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.MerchantId, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.Version3DSecure, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.IsDeferred, opt =>
                {
                    // A constant, so every submission built through this map is flagged as
                    // deferred whatever the source holds.
                    opt.MapFrom(src => true);
                })
                .ForMember(dst => dst.DeferredAmountAuthorised, opt =>
                {
                    // The nested authorised amount is scaled with the outer container's
                    // TransactionCurrencyCode, not with a currency from the nested element. Both
                    // authorised amounts therefore use the same decimal digit count. The reverse
                    // maps also derive both currency codes from the same outer TransactionAmount.
                    opt.MapFrom(src => src.DeferredDataElements.AmountAuthorised.HasValue ?
                        AmountConverter.Convert(src.DeferredDataElements.AmountAuthorised, src.TransactionCurrencyCode, unchecked((byte)Raldatec.Common.AmountLibrary.Resources.CurrencyTable.GetCurrency(src.TransactionCurrencyCode).DecimalDigits)) :
                        null);
                })
                .ForMember(dst => dst.DeferredTerminalId, opt =>
                {
                    opt.MapFrom(src => src.DeferredDataElements.TerminalId);
                })
                .ForMember(dst => dst.DeferredTransactionDateTime, opt =>
                {
                    // Built from the nested element's own date and time fields, so the submission
                    // holds a second timestamp next to TransactionDateTime.
                    opt.MapFrom(src => ep2DateTimeConverter.Convert(src.DeferredDataElements.TransactionDate, src.DeferredDataElements.TransactionTime));
                })
                .ForMember(dst => dst.DeferredTransactionSequenceCounter, opt =>
                {
                    opt.MapFrom(src => src.DeferredDataElements.TransactionSequenceCounter);
                })
                .ForMember(dst => dst.DeferredTrack2EqData, opt =>
                {
                    opt.MapFrom(src => src.DeferredDataElements.Track2EquivalentData);
                })
                .ForMember(dst => dst.DeferredSessionKeyCryptogram, opt =>
                {
                    opt.MapFrom(src => src.DeferredDataElements.SessionKeyCryptogram);
                })
                .ForMember(dst => dst.DeferredTransactionReasonCode, opt =>
                {
                    opt.MapFrom(src => src.DeferredDataElements.TransactionReasonCode);
                });

            // Reverse direction: builds the 0720 container from an unversioned BatchDataFinancial.
            // Container members not configured here, such as TransactionAmount, are filled by
            // AutoMapper's same-name matching against the source.
            mapperCfg.CreateMap<Unversioned.Container.BatchDataFinancial, _0720.Container.BatchDataDeferredFinancial>()
                .ForMember(dst => dst.ParentContainer, opt =>
                {
                    // Not produced by this map, so it stays at its default after mapping.
                    opt.Ignore();
                })
                .ForMember(dst => dst.DeferredDataElements, opt =>
                {
                    // Passing the whole source object hands it to the BatchDataFinancial to
                    // DeferredDataElements map defined below, which reads the Deferred-prefixed
                    // members. Without that map, this member could not be resolved.
                    opt.MapFrom(src => src);
                })
                .ForMember(dst => dst.TransactionTime, opt =>
                {
                    // Splits the single TransactionDateTime into the ep2 time field; the date half
                    // is taken by the next member from the same value.
                    opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime));
                })
                .ForMember(dst => dst.TransactionDate, opt =>
                {
                    opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime));
                })
                .ForMember(dest => dest.TransactionCurrencyCode, opt =>
                {
                    // The currency code is taken from the TransactionAmount object, not from a
                    // currency member, so AutoMapper must be able to convert the amount's type to
                    // the currency code's type. The nested element's map below relies on the same
                    // conversion.
                    opt.MapFrom(src => src.TransactionAmount);
                });

            // Fills the nested element from the same flat source. Deferred-prefixed source members
            // go to their unprefixed counterparts here. The nested element's other members, such
            // as Aid or PosEntryMode, are left to same-name matching against the source.
            mapperCfg.CreateMap<Unversioned.Container.BatchDataFinancial, _0720.Container.DeferredDataElements>()
                .ForMember(dst => dst.ParentContainer, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.AmountAuthorised, opt =>
                {
                    // Plain MapFrom with no AmountConverter call, unlike the forward map, so any
                    // type difference between the two amount members is left to AutoMapper's own
                    // conversion.
                    opt.MapFrom(src => src.DeferredAmountAuthorised);
                })
                .ForMember(dst => dst.SessionKeyCryptogram, opt =>
                {
                    opt.MapFrom(src => src.DeferredSessionKeyCryptogram);
                })
                .ForMember(dst => dst.TerminalId, opt =>
                {
                    opt.MapFrom(src => src.DeferredTerminalId);
                })
                .ForMember(dst => dst.TransactionSequenceCounter, opt =>
                {
                    opt.MapFrom(src => src.DeferredTransactionSequenceCounter);
                })
                .ForMember(dst => dst.TransactionDate, opt =>
                {
                    // Derived from DeferredTransactionDateTime rather than TransactionDateTime,
                    // mirroring the forward map's DeferredTransactionDateTime member, so the outer
                    // and nested timestamps stay separate through a round trip.
                    opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.DeferredTransactionDateTime));
                })
                .ForMember(dst => dst.TransactionTime, opt =>
                {
                    opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.DeferredTransactionDateTime));
                })
                .ForMember(dst => dst.Track2EquivalentData, opt =>
                {
                    opt.MapFrom(src => src.DeferredTrack2EqData);
                })
                .ForMember(dst => dst.TransactionReasonCode, opt =>
                {
                    opt.MapFrom(src => src.DeferredTransactionReasonCode);
                })
                .ForMember(dest => dest.TransactionCurrencyCode, opt =>
                {
                    // Takes the currency from the outer TransactionAmount, as the container map
                    // does, so the nested element and its container always carry the same currency
                    // code after mapping.
                    opt.MapFrom(src => src.TransactionAmount);
                });
        }
    }
}
