/*
 * Registers three AutoMapper maps that convert authorisation requests between the nested 0730
 * message format and the flat unversioned model. The forward map reads almost every field from the
 * message's inner AuthorisationRequest object and writes it onto one flat object. On the way, it
 * joins the date and time into one value and turns raw amounts into amount objects that carry
 * currency precision. The reverse path uses two maps. The wrapper map sends the whole flat object
 * to the inner-record map, which splits the date and time again and recovers the currency code.
 * Both directions call the same Ep2DateTimeConverter, so it must stay usable for as long as the
 * built mapper is used.
 */
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using AutoMapper;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Messages.FE
{
    /// <summary>
    /// Holds no state: every conversion rule lives in the maps that CreateMap adds to the
    /// configuration passed in.
    /// </summary>
    public static class AuthorisationRequestMessageMapping
    {
        /// <summary>
        /// Call this once per configuration, before the mapper is built. The lambdas capture
        /// ep2DateTimeConverter and call it every time a message is mapped, not at registration.
        /// The three CreateMap calls can come in any order, because AutoMapper links the wrapper
        /// map to the inner-record map only when the configuration is built. Calling this twice on
        /// the same configuration would register the same type pairs again.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
        {
            // The forward map flattens the message. Ep2SpecVersion comes from the outer message,
            // and every other mapped field comes from the nested AuthorisationRequest. Each amount
            // is converted only when both the amount and TransactionCurrencyCode have values, and
            // otherwise it becomes null. For example, an authorised amount with no currency code
            // gives null, not an amount without precision. The DecimalDigits that CurrencyTable
            // returns for the code is cast to byte and passed as the precision. Expiration date
            // and CVC2 are read through Plaintext, and TransactionDateTime is built from the
            // separate date and time. Ignore keeps the deferred and session-key members at their
            // defaults, and configuration validation then does not report them as unmapped.
            mapperCfg.CreateMap<Versioned._0730.Messages.FE.AuthorisationRequestMessage, Unversioned.Messages.FE.AuthorisationRequest>()
                .ForMember(dst => dst.Ep2SpecVersion, opt => opt.MapFrom(src => src.Ep2SpecVersion))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.AuthorisationRequest.MessageNumber))
                .ForMember(dst => dst.Ep2Extensions, opt => opt.MapFrom(src => src.AuthorisationRequest.Ep2Extensions))
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.AuthorisationRequest.AcquirerId))
                .ForMember(dst => dst.AdditionalInfo,
                    opt => opt.MapFrom(src =>
                        src.AuthorisationRequest.AdditionalInfo))
                .ForMember(dst => dst.AmountAuthorised,
                    opt => opt.MapFrom(src =>
                        src.AuthorisationRequest.AmountAuthorised.HasValue && src.AuthorisationRequest.TransactionCurrencyCode.HasValue
                        ? Mapping.Converter.AmountConverter.Convert(
                            src.AuthorisationRequest.AmountAuthorised,
                            src.AuthorisationRequest.TransactionCurrencyCode,
                            (byte)Raldatec.Common.AmountLibrary.Resources.CurrencyTable.GetCurrency(src.AuthorisationRequest.TransactionCurrencyCode.Value).DecimalDigits)
                        : null))
                .ForMember(dst => dst.AmountOther,
                    opt => opt.MapFrom(src => 
                        src.AuthorisationRequest.AmountOther.HasValue && src.AuthorisationRequest.TransactionCurrencyCode.HasValue
                        ? Mapping.Converter.AmountConverter.Convert( 
                            src.AuthorisationRequest.AmountOther,
                            src.AuthorisationRequest.TransactionCurrencyCode,
                            (byte)Raldatec.Common.AmountLibrary.Resources.CurrencyTable.GetCurrency(src.AuthorisationRequest.TransactionCurrencyCode.Value).DecimalDigits)
                        : null))
                .ForMember(dst => dst.AmericanExpressVerificationValue, opt => opt.MapFrom(src => src.AuthorisationRequest.AmericanExpressVerificationValue))
                .ForMember(dst => dst.ApplicationCryptogram, opt => opt.MapFrom(src => src.AuthorisationRequest.ApplicationCryptogram))
                .ForMember(dst => dst.ApplicationEffectiveDate, opt => opt.MapFrom(src => src.AuthorisationRequest.ApplicationEffectiveDate))
                .ForMember(dst => dst.ApplicationExpirationDate, opt => opt.MapFrom(src => src.AuthorisationRequest.ApplicationExpirationDate.Plaintext))
                .ForMember(dst => dst.Aid, opt => opt.MapFrom(src => src.AuthorisationRequest.Aid))
                .ForMember(dst => dst.ApplicationInterchangeProfile, opt => opt.MapFrom(src => src.AuthorisationRequest.ApplicationInterchangeProfile))
                .ForMember(dst => dst.ApplicationPanSequenceNumber, opt => opt.MapFrom(src => src.AuthorisationRequest.ApplicationPanSequenceNumber))
                .ForMember(dst => dst.ApplicationPan, opt => opt.MapFrom(src => src.AuthorisationRequest.ApplicationPan))
                .ForMember(dst => dst.ApplicationTransactionCounter, opt => opt.MapFrom(src => src.AuthorisationRequest.ApplicationTransactionCounter))
                .ForMember(dst => dst.AsrpData, opt => opt.MapFrom(src => src.AuthorisationRequest.AsrpData))
                .ForMember(dst => dst.AuthorisationCode, opt => opt.MapFrom(src => src.AuthorisationRequest.AuthorisationCode))
                .ForMember(dst => dst.AuthorisationMessageReasonCode, opt => opt.MapFrom(src => src.AuthorisationRequest.AuthorisationMessageReasonCode))
                .ForMember(dst => dst.AutomatedAddressVerification, opt => opt.MapFrom(src => src.AuthorisationRequest.AutomatedAddressVerification))
                .ForMember(dst => dst.CardholderAuthenticationAttempt, opt => opt.MapFrom(src => src.AuthorisationRequest.CardholderAuthenticationAttempt))
                .ForMember(dst => dst.CardholderAuthenticationVerificationValue, opt => opt.MapFrom(src => src.AuthorisationRequest.CardholderAuthenticationVerificationValue))
                .ForMember(dst => dst.CardVerificationCode2, opt => opt.MapFrom(src => src.AuthorisationRequest.CardVerificationCode2.Plaintext))
                .ForMember(dst => dst.ContactlessCustomerExclusiveData, opt => opt.MapFrom(src => src.AuthorisationRequest.ContactlessCustomerExclusiveData))
                .ForMember(dst => dst.ContactlessFormFactorIndicator, opt => opt.MapFrom(src => src.AuthorisationRequest.ContactlessFormFactorIndicator))
                .ForMember(dst => dst.ContactlessKernelId, opt => opt.MapFrom(src => src.AuthorisationRequest.ContactlessKernelId))
                .ForMember(dst => dst.ContactlessTerminalCapabilities, opt => opt.MapFrom(src => src.AuthorisationRequest.ContactlessTerminalCapabilities))
                .ForMember(dst => dst.ContactlessThirdPartyData, opt => opt.MapFrom(src => src.AuthorisationRequest.ContactlessThirdPartyData))
                .ForMember(dst => dst.CryptogramInformationData, opt => opt.MapFrom(src => src.AuthorisationRequest.CryptogramInformationData))
                .ForMember(dst => dst.CustomerData, opt => opt.MapFrom(src => src.AuthorisationRequest.CustomerData))
                .ForMember(dst => dst.CardholderVerificationMethodResults, opt => opt.MapFrom(src => src.AuthorisationRequest.CardholderVerificationMethodResults))
                .ForMember(dst => dst.DeferredTransactionDateTime, opt => opt.Ignore())
                .ForMember(dst => dst.DeferredTransactionSequenceCounter, opt => opt.Ignore())
                .ForMember(dst => dst.DSTransactionId, opt => opt.MapFrom(src => src.AuthorisationRequest.DSTransactionId))
                .ForMember(dst => dst.EncipheredPin, opt => opt.MapFrom(src => src.AuthorisationRequest.EncipheredPin))
                .ForMember(dst => dst.InstallmentFlag, opt => opt.MapFrom(src => src.AuthorisationRequest.InstallmentFlag))
                .ForMember(dst => dst.IsDeferred, opt => opt.Ignore())
                .ForMember(dst => dst.IssuerApplicationData, opt => opt.MapFrom(src => src.AuthorisationRequest.IssuerApplicationData))
                .ForMember(dst => dst.NewEncipheredPin, opt => opt.MapFrom(src => src.AuthorisationRequest.NewEncipheredPin))
                .ForMember(dst => dst.OriginalSchemeTransactionIdentifier, opt => opt.MapFrom(src => src.AuthorisationRequest.OriginalSchemeTransactionIdentifier))
                .ForMember(dst => dst.OriginalTransactionReferenceNumber, opt => opt.MapFrom(src => src.AuthorisationRequest.OriginalTransactionReferenceNumber))
                .ForMember(dst => dst.OriginalTransactionSequenceCounter, opt => opt.MapFrom(src => src.AuthorisationRequest.OriginalTransactionSequenceCounter))
                .ForMember(dst => dst.PartialApprovalFlag, opt => opt.MapFrom(src => src.AuthorisationRequest.PartialApprovalFlag))
                .ForMember(dst => dst.PaymentAccountReference, opt => opt.MapFrom(src => src.AuthorisationRequest.PaymentAccountReference))
                .ForMember(dst => dst.PetrolPosdData, opt => opt.MapFrom(src => src.AuthorisationRequest.PetrolPosdData))
                .ForMember(dst => dst.PosEntryMode, opt => opt.MapFrom(src => src.AuthorisationRequest.PosEntryMode))
                .ForMember(dst => dst.PosTerminalLocation, opt => opt.MapFrom(src => src.AuthorisationRequest.PosTerminalLocation))
                .ForMember(dst => dst.ScaExemptionIndicator, opt => opt.MapFrom(src => src.AuthorisationRequest.ScaExemptionIndicator))
                .ForMember(dst => dst.ServiceCode, opt => opt.MapFrom(src => src.AuthorisationRequest.ServiceCode))
                .ForMember(dst => dst.SessionKeyCryptogram, opt => opt.Ignore())
                .ForMember(dst => dst.Track2Data, opt => opt.MapFrom(src => src.AuthorisationRequest.Track2Data))
                .ForMember(dst => dst.Track2EquivalentData, opt => opt.MapFrom(src => src.AuthorisationRequest.Track2EquivalentData))
                .ForMember(dst => dst.Track3Data, opt => opt.MapFrom(src => src.AuthorisationRequest.Track3Data))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.AuthorisationRequest.TerminalId))
                .ForMember(dst => dst.TerminalVerificationResults, opt => opt.MapFrom(src => src.AuthorisationRequest.TerminalVerificationResults))
                .ForMember(dst => dst.TokenCryptogram, opt => opt.MapFrom(src => src.AuthorisationRequest.TokenCryptogram))
                .ForMember(dst => dst.TokenRequestorId, opt => opt.MapFrom(src => src.AuthorisationRequest.TokenRequestorId))
                .ForMember(dst => dst.TransactionDateTime,
                    opt => opt.MapFrom(src =>
                        ep2DateTimeConverter.Convert(src.AuthorisationRequest.TransactionDate, src.AuthorisationRequest.TransactionTime)))
                .ForMember(dst => dst.TransactionReasonCode, opt => opt.MapFrom(src => src.AuthorisationRequest.TransactionReasonCode))
                .ForMember(dst => dst.TransactionReferenceNumber, opt => opt.MapFrom(src => src.AuthorisationRequest.TransactionReferenceNumber))
                .ForMember(dst => dst.TransactionSequenceCounter, opt => opt.MapFrom(src => src.AuthorisationRequest.TransactionSequenceCounter))
                .ForMember(dst => dst.TransactionTypeExtension, opt => opt.MapFrom(src => src.AuthorisationRequest.TransactionTypeExtension))
                .ForMember(dst => dst.UnpredictableNumber, opt => opt.MapFrom(src => src.AuthorisationRequest.UnpredictableNumber))
                .ForMember(dst => dst.Version3DSecure, opt => opt.MapFrom(src => src.AuthorisationRequest.Version3DSecure))
                .ForMember(dst => dst.Wallet,
                    opt => opt.MapFrom(src => src.AuthorisationRequest.Wallet))
                .ForMember(dst => dst.WalletProvider, opt => opt.MapFrom(src => src.AuthorisationRequest.WalletProvider))
                .ForMember(dst => dst.XID, opt => opt.MapFrom(src => src.AuthorisationRequest.XID))
                .ForMember(dst => dst.ECommerceCardNumber, opt => opt.MapFrom(src => src.AuthorisationRequest.ECommerceCardNumber))
                .ForMember(dst => dst.ECommerceChallenge, opt => opt.MapFrom(src => src.AuthorisationRequest.ECommerceChallenge))
                .ForMember(dst => dst.ECommerceOneTimePassword, opt => opt.MapFrom(src => src.AuthorisationRequest.ECommerceOneTimePassword))
                .ForMember(dst => dst.ElectronicCommerceIndicator, opt => opt.MapFrom(src => src.AuthorisationRequest.ElectronicCommerceIndicator))
                .ForMember(dst => dst.PartialPurchaseCounter, opt => opt.MapFrom(src => src.AuthorisationRequest.PartialPurchaseCounter))
                .ForMember(dst => dst.PartialPurchaseFinalFlag, opt => opt.MapFrom(src => src.AuthorisationRequest.PartialPurchaseFinalFlag))
                .ForMember(dst => dst.UniversalCardholderAuthenticationField, opt => opt.MapFrom(src => src.AuthorisationRequest.UniversalCardholderAuthenticationField))
                .ForMember(dst => dst.InAppFlag, opt => opt.MapFrom(src => src.AuthorisationRequest.InAppFlag))
                .ForMember(dst => dst.RestrictionsPerAid, opt => opt.MapFrom(src => src.AuthorisationRequest.RestrictionsPerAid))
                .ForMember(dst => dst.OriginalDataElements, opt => opt.MapFrom(src => src.AuthorisationRequest.OriginalDataElements))
                ;

            // The reverse map builds the outer message. MapFrom(src => src) passes the whole flat
            // object as the source of the nested AuthorisationRequest, so AutoMapper fills it with
            // the map below. The container members and this level's Ep2Extensions are ignored, so
            // they keep their defaults. Without the map below, building the configuration would
            // fail for lack of a map for this member.
            mapperCfg.CreateMap<Unversioned.Messages.FE.AuthorisationRequest, Versioned._0730.Messages.FE.AuthorisationRequestMessage>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.AuthorisationRequest, opt => opt.MapFrom(src => src))
                ;

            // The inner-record map fills the nested record from the flat object. Members not
            // listed here are matched by name. AutomatedAddressVerification is cast explicitly to
            // the Unversioned.Container type before mapping. The record has a single currency
            // code, and it comes only from AmountAuthorised.CurrencyCode; the currency of
            // AmountOther is never read. TransactionDateTime is split back into separate date and
            // time fields by ConvertToEp2Date and ConvertToEp2Time, the opposite of what the
            // forward map does with Convert.
            mapperCfg.CreateMap<Unversioned.Messages.FE.AuthorisationRequest, Versioned._0730.Messages.FE.AuthorisationRequest>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.AutomatedAddressVerification, opt => opt.MapFrom(src => (Unversioned.Container.AutomatedAddressVerification)src.AutomatedAddressVerification))
                .ForMember(dst => dst.TransactionCurrencyCode, opt => opt.MapFrom(src => src.AmountAuthorised.CurrencyCode))

                .ForMember(dst => dst.TransactionDate, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime)))
                .ForMember(dst => dst.TransactionTime, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime)));
        }
    }
}
