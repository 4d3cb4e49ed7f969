/*
 * Registers the AutoMapper maps that convert between the versioned 0610 front-end authorisation
 * request message and the unversioned authorisation request, in both directions. Inbound, almost
 * every value is read from the message's nested AuthorisationRequest: amounts are rebuilt together
 * with their currency, and the separate date and time fields are merged into one value by the
 * supplied Ep2DateTimeConverter. Outbound, two maps work as a pair: the outer message map hands
 * the whole unversioned object to the map for the nested versioned AuthorisationRequest, which
 * splits the date and time again and takes the currency from the authorised amount. CreateMap must
 * be called on the configuration expression before the mapper configuration is built. The
 * converter instance is captured by the lambdas and is only used later, whenever a mapping runs.
 */
using System;
using System.Linq;
using Raldatec.Common.AmountLibrary.Resources;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Messages.FE
{
    /// <summary>
    /// The mapping definitions for the AuthorisationRequestMessage to Unversioned.AuthorisationRequest and from the Unversioned.AuthorisationRequest back to the versioned messages
    /// </summary>
    public static class AuthorisationRequestMessageMapping
    {
        #region Methods

        /// <summary>
        /// Creates the Mapping Definitions
        /// </summary>
        /// <param name="mapperCfg">The configuration the maps are added to</param>
        /// <param name="ep2DateTimeConverter">The converter for the transaction date and time</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
        {
            #region mapping from Model.AuthorisationRequestMessage to Unversioned.AuthorisationRequest

            // Inbound map: only Ep2SpecVersion comes from the outer message, and Ep2Extensions is
            // read from the nested request rather than from the outer message. Members marked
            // Ignore are left at their default, so values the 0610 format does not carry, such as
            // DSTransactionId or Version3DSecure, stay unset after mapping. Both amounts use the
            // same rule. They are converted only when the amount and TransactionCurrencyCode both
            // have a value, and otherwise the result is null. For example, an AmountAuthorised
            // with no currency code maps to a null AmountAuthorised rather than an amount without
            // a currency. AmountOther has no currency of its own and borrows
            // TransactionCurrencyCode. The scale passed to AmountConverter is the DecimalDigits
            // that CurrencyTable returns for that currency code, cast to byte. TransactionDateTime
            // is built from the two separate 0610 fields by ep2DateTimeConverter.Convert.
            mapperCfg.CreateMap<Versioned._0610.Messages.FE.AuthorisationRequestMessage, Unversioned.Messages.FE.AuthorisationRequest>()
                .ForMember(dst => dst.Ep2SpecVersion, opt => opt.MapFrom(src => src.Ep2SpecVersion))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.AuthorisationRequest.MessageNumber))
                .ForMember(dst => dst.Ep2Extensions, opt => opt.MapFrom(src => src.AuthorisationRequest.Ep2Extensions))
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.AuthorisationRequest.AcquirerId))
                .ForMember(dst => dst.AdditionalInfo, opt => opt.Ignore())
                .ForMember(dst => dst.AmountAuthorised, opt => opt.MapFrom(src =>
                    src.AuthorisationRequest.AmountAuthorised.HasValue && src.AuthorisationRequest.TransactionCurrencyCode.HasValue ? Versioned._0610.Mapping.Converter.AmountConverter.Convert(src.AuthorisationRequest.AmountAuthorised, src.AuthorisationRequest.TransactionCurrencyCode, (byte) CurrencyTable.GetCurrency(src.AuthorisationRequest.TransactionCurrencyCode.Value).DecimalDigits) : null))
                .ForMember(dst => dst.AmountOther, opt => opt.MapFrom(src =>
                    src.AuthorisationRequest.AmountOther.HasValue && src.AuthorisationRequest.TransactionCurrencyCode.HasValue ? Versioned._0610.Mapping.Converter.AmountConverter.Convert(src.AuthorisationRequest.AmountOther, src.AuthorisationRequest.TransactionCurrencyCode, (byte) CurrencyTable.GetCurrency(src.AuthorisationRequest.TransactionCurrencyCode.Value).DecimalDigits) : null))
                .ForMember(dst => dst.ApplicationCryptogram, opt => opt.MapFrom(src => src.AuthorisationRequest.ApplicationCryptogram))
                .ForMember(dst => dst.ApplicationEffectiveDate, opt => opt.MapFrom(src => src.AuthorisationRequest.ApplicationEffectiveDate))
                .ForMember(dst => dst.Aid, opt => opt.MapFrom(src => src.AuthorisationRequest.Aid))
                .ForMember(dst => dst.ApplicationInterchangeProfile, opt => opt.MapFrom(src => src.AuthorisationRequest.ApplicationInterchangeProfile))
                .ForMember(dst => dst.ApplicationPanSequenceNumber, opt => opt.MapFrom(src => src.AuthorisationRequest.ApplicationPanSequenceNumber))
                .ForMember(dst => dst.ApplicationPan, opt => opt.MapFrom(src => src.AuthorisationRequest.ApplicationPan))
                .ForMember(dst => dst.ApplicationTransactionCounter, opt => opt.MapFrom(src => src.AuthorisationRequest.ApplicationTransactionCounter))
                .ForMember(dst => dst.AsrpData, opt => opt.Ignore())
                .ForMember(dst => dst.AuthorisationCode, opt => opt.MapFrom(src => src.AuthorisationRequest.AuthorisationCode))
                .ForMember(dst => dst.AuthorisationMessageReasonCode, opt => opt.Ignore())
                .ForMember(dst => dst.AutomatedAddressVerification, opt => opt.MapFrom(src => src.AuthorisationRequest.AutomatedAddressVerification))
                .ForMember(dst => dst.CardVerificationCode2, opt => opt.MapFrom(src => src.AuthorisationRequest.CardVerificationCode2))
                .ForMember(dst => dst.ContactlessCustomerExclusiveData, opt => opt.MapFrom(src => src.AuthorisationRequest.ContactlessCustomerExclusiveData))
                .ForMember(dst => dst.ContactlessFormFactorIndicator, opt => opt.MapFrom(src => src.AuthorisationRequest.ContactlessFormFactorIndicator))
                .ForMember(dst => dst.ContactlessKernelId, opt => opt.Ignore())
                .ForMember(dst => dst.ContactlessTerminalCapabilities, opt => opt.MapFrom(src => src.AuthorisationRequest.ContactlessTerminalCapabilities))
                .ForMember(dst => dst.ContactlessThirdPartyData, opt => opt.MapFrom(src => src.AuthorisationRequest.ContactlessThirdPartyData))
                .ForMember(dst => dst.CryptogramInformationData, opt => opt.MapFrom(src => src.AuthorisationRequest.CryptogramInformationData))
                .ForMember(dst => dst.CustomerData, opt => opt.Ignore())
                .ForMember(dst => dst.CardholderVerificationMethodResults, opt => opt.MapFrom(src => src.AuthorisationRequest.CardholderVerificationMethodResults))
                .ForMember(dst => dst.DeferredTransactionDateTime, opt => opt.Ignore())
                .ForMember(dst => dst.DeferredTransactionSequenceCounter, opt => opt.Ignore())
                .ForMember(dst => dst.DSTransactionId, opt => opt.Ignore())
                .ForMember(dst => dst.EncipheredPin, opt => opt.MapFrom(src => src.AuthorisationRequest.EncipheredPin))
                .ForMember(dst => dst.InstallmentFlag, opt => opt.Ignore())
                .ForMember(dst => dst.IsDeferred, opt => opt.Ignore())
                .ForMember(dst => dst.IssuerApplicationData, opt => opt.MapFrom(src => src.AuthorisationRequest.IssuerApplicationData))
                .ForMember(dst => dst.NewEncipheredPin, opt => opt.MapFrom(src => src.AuthorisationRequest.NewEncipheredPin))
                .ForMember(dst => dst.OriginalSchemeTransactionIdentifier, opt => opt.Ignore())
                .ForMember(dst => dst.OriginalTransactionReferenceNumber, opt => opt.Ignore())
                .ForMember(dst => dst.OriginalTransactionSequenceCounter, opt => opt.Ignore())
                .ForMember(dst => dst.PartialApprovalFlag, opt => opt.Ignore())
                .ForMember(dst => dst.PaymentAccountReference, opt => opt.Ignore())
                .ForMember(dst => dst.PetrolPosdData, opt => opt.Ignore())
                .ForMember(dst => dst.PosEntryMode, opt => opt.MapFrom(src => src.AuthorisationRequest.PosEntryMode))
                .ForMember(dst => dst.ScaExemptionIndicator, opt => opt.Ignore())
                .ForMember(dst => dst.ServiceCode, opt => opt.MapFrom(src => src.AuthorisationRequest.ServiceCode))
                .ForMember(dst => dst.SessionKeyCryptogram, opt => opt.Ignore())
                .ForMember(dst => dst.RestrictionsPerAid, opt => opt.MapFrom(src => src.AuthorisationRequest.RestrictionsPerAid))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.AuthorisationRequest.TerminalId))
                .ForMember(dst => dst.TerminalVerificationResults, opt => opt.MapFrom(src => src.AuthorisationRequest.TerminalVerificationResults))
                .ForMember(dst => dst.TokenCryptogram, opt => opt.Ignore())
                .ForMember(dst => dst.TokenRequestorId, opt => opt.Ignore())
                .ForMember(dst => dst.Track2Data, opt => opt.MapFrom(src => src.AuthorisationRequest.Track2Data))
                .ForMember(dst => dst.Track2EquivalentData, opt => opt.MapFrom(src => src.AuthorisationRequest.Track2EquivalentData))
                .ForMember(dst => dst.Track3Data, opt => opt.MapFrom(src => src.AuthorisationRequest.Track3Data))
                .ForMember(dst => dst.TransactionDateTime, opt => opt.MapFrom(src => ep2DateTimeConverter.Convert(src.AuthorisationRequest.TransactionDate, src.AuthorisationRequest.TransactionTime)))
                .ForMember(dst => dst.TransactionReasonCode, opt => opt.Ignore())
                .ForMember(dst => dst.TransactionReferenceNumber, opt => opt.MapFrom(src => src.AuthorisationRequest.TransactionReferenceNumber))
                .ForMember(dst => dst.TransactionSequenceCounter, opt => opt.MapFrom(src => src.AuthorisationRequest.TransactionSequenceCounter))
                .ForMember(dst => dst.TransactionTypeExtension, opt => opt.MapFrom(src => src.AuthorisationRequest.TransactionTypeExtension))
                .ForMember(dst => dst.UnpredictableNumber, opt => opt.MapFrom(src => src.AuthorisationRequest.UnpredictableNumber))
                .ForMember(dst => dst.Wallet, opt => opt.MapFrom(src => src.AuthorisationRequest.Wallet))
                .ForMember(dst => dst.OriginalDataElements, opt => opt.MapFrom(src => src.AuthorisationRequest.OriginalDataElements))
                .ForMember(dst => dst.ApplicationExpirationDate, opt => opt.MapFrom(src => src.AuthorisationRequest.ApplicationExpirationDate))
                .ForMember(dst => dst.AmericanExpressVerificationValue, opt => opt.MapFrom(src => src.AuthorisationRequest.AmericanExpressVerificationValue))
                .ForMember(dst => dst.CardholderAuthenticationAttempt, opt => opt.MapFrom(src => src.AuthorisationRequest.CardholderAuthenticationAttempt))
                .ForMember(dst => dst.CardholderAuthenticationVerificationValue, opt => opt.MapFrom(src => src.AuthorisationRequest.CardholderAuthenticationVerificationValue))
                .ForMember(dst => dst.XID, opt => opt.MapFrom(src => src.AuthorisationRequest.XID))
                .ForMember(dst => dst.InAppFlag, opt => opt.Ignore())
                .ForMember(dst => dst.WalletProvider, opt => opt.Ignore())
                .ForMember(dst => dst.PosTerminalLocation, opt => opt.Ignore())
                .ForMember(dst => dst.ElectronicCommerceIndicator, opt => opt.MapFrom(src => src.AuthorisationRequest.ElectronicCommerceIndicator))
                .ForMember(dst => dst.UniversalCardholderAuthenticationField, opt => opt.MapFrom(src => src.AuthorisationRequest.UniversalCardholderAuthenticationField))
                .ForMember(dst => dst.ECommerceCardNumber, opt => opt.MapFrom(src => src.AuthorisationRequest.ECommerceCardNumber))
                .ForMember(dst => dst.ECommerceChallenge, opt => opt.MapFrom(src => src.AuthorisationRequest.ECommerceChallenge))
                .ForMember(dst => dst.ECommerceOneTimePassword, opt => opt.MapFrom(src => src.AuthorisationRequest.ECommerceOneTimePassword))
                .ForMember(dst => dst.PartialPurchaseCounter, opt => opt.Ignore())
                .ForMember(dst => dst.PartialPurchaseFinalFlag, opt => opt.Ignore())
                .ForMember(dst => dst.Version3DSecure, opt => opt.Ignore())
                ;
            #endregion

            #region mapping from Unversioned.AuthorisationRequest to Model.AuthorisationRequestmessage

            // Outbound outer map: MapFrom(src => src) passes the whole unversioned request to the
            // member AuthorisationRequest. AutoMapper then resolves that member through the
            // Unversioned-to-versioned AuthorisationRequest map registered just below, so both
            // maps must be in the same configuration. ParentContainer and the outer Ep2Extensions
            // are ignored here. Extensions can therefore only reach the message through the nested
            // request map.
            mapperCfg.CreateMap<Unversioned.Messages.FE.AuthorisationRequest, Versioned._0610.Messages.FE.AuthorisationRequestMessage>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.AuthorisationRequest, opt => opt.MapFrom(src => src))
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore());

            // Outbound nested map: any member not listed here is filled by AutoMapper's same-name
            // convention, and ParentContainer is explicitly excluded from that matching.
            // TransactionCurrencyCode is taken only from AmountAuthorised.CurrencyCode, so the
            // currency of AmountOther is not carried separately. On the inbound side, both amounts
            // are read back with this one code. TransactionDateTime is split into TransactionDate
            // and TransactionTime by ConvertToEp2Date and ConvertToEp2Time. This is the reverse of
            // the Convert call used in the inbound map.
            mapperCfg.CreateMap<Unversioned.Messages.FE.AuthorisationRequest, Versioned._0610.Messages.FE.AuthorisationRequest>()
                 .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                 .ForMember(dst => dst.AutomatedAddressVerification, opt => opt.MapFrom(src => src.AutomatedAddressVerification))
                 .ForMember(dst => dst.TransactionCurrencyCode, opt => opt.MapFrom(src => src.AmountAuthorised.CurrencyCode))
                 .ForMember(dst => dst.TransactionDate, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime)))
                 .ForMember(dst => dst.TransactionTime, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime)));
            #endregion
        }
        #endregion
    }
}
