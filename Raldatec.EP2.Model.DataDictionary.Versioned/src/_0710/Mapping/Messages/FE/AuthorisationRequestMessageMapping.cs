/*
 * Registers AutoMapper maps in both directions between the _0710 authorisation request message and
 * the unversioned AuthorisationRequest model. The _0710 message wraps its data in a nested
 * AuthorisationRequest. Reading it, the forward map takes the spec version from the outer message
 * and every other field from the nested one. It also rebuilds amounts with the currency's decimal
 * digits, joins separate date and time fields into one value and unwraps the Plaintext of
 * protected card fields. Writing it back, the message map hands the whole model to a second map,
 * which fills the nested object and splits the date, time and currency back out. Both directions
 * share the injected date-time converter, which the mapping lambdas capture and call only when a
 * map runs.
 */
using System.ComponentModel;

using AutoMapper;
using AutoMapper.Configuration;

using Raldatec.Common.AmountLibrary.Resources;

using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Converter;
using Raldatec.EP2.Model.Security;

using Unversioned = Raldatec.EP2.Model.DataDictionary.Unversioned;
using Unversioned4 = Raldatec.EP2.Model.DataDictionary.Versioned._0710;
using Unversioned4Container = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container;
using Unversioned4Messages = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages;
using Unversioned5 = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.FE;
using Unversioned5Container = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container;

using Versioned = Raldatec.EP2.Model.DataDictionary.Versioned;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Messages.FE
{
    /// <summary>
    /// Holds no state of its own, so repeated CreateMap calls against different configurations do
    /// not interfere with each other.
    /// </summary>
    public static class AuthorisationRequestMessageMapping
    {
        /// <summary>
        /// Adds three type maps to mapperCfg, so it must run before that configuration is turned
        /// into a mapper. ep2DateTimeConverter is not used during registration. It is captured by
        /// the lambdas and invoked on every mapping, so it must stay usable for the mapper's
        /// lifetime.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter @ep2DateTimeConverter)
        {
            mapperCfg.CreateMap<Unversioned5.AuthorisationRequestMessage, AuthorisationRequest>()
                .ForMember(dst => dst.Ep2SpecVersion, opt => opt.MapFrom(src => src.Ep2SpecVersion))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.AuthorisationRequest.MessageNumber))
                .ForMember(dst => dst.Ep2Extensions, opt => opt.MapFrom(src => src.AuthorisationRequest.Ep2Extensions))
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.AuthorisationRequest.AcquirerId))
                .ForMember(dst => dst.AdditionalInfo, opt => opt.MapFrom(src => src.AuthorisationRequest.AdditionalInfo))
                .ForMember(dst => dst.AmountAuthorised, opt => opt.MapFrom(src => src.AuthorisationRequest.AmountAuthorised.HasValue && src.AuthorisationRequest.TransactionCurrencyCode.HasValue ? AmountConverter.Convert(src.AuthorisationRequest.AmountAuthorised, src.AuthorisationRequest.TransactionCurrencyCode, (byte?)CurrencyTable.GetCurrency(src.AuthorisationRequest.TransactionCurrencyCode.Value).DecimalDigits) : null))
                .ForMember(dst => dst.AmountOther, opt => opt.MapFrom(src => src.AuthorisationRequest.AmountOther.HasValue && src.AuthorisationRequest.TransactionCurrencyCode.HasValue ? AmountConverter.Convert(src.AuthorisationRequest.AmountOther, src.AuthorisationRequest.TransactionCurrencyCode, (byte?)CurrencyTable.GetCurrency(src.AuthorisationRequest.TransactionCurrencyCode.Value).DecimalDigits) : null))
                .ForMember(dst => dst.ApplicationCryptogram, opt => opt.MapFrom(src => src.AuthorisationRequest.ApplicationCryptogram))
                .ForMember(dst => dst.ApplicationEffectiveDate, opt => opt.MapFrom(src => src.AuthorisationRequest.ApplicationEffectiveDate))
                .ForMember(dst => dst.Aid, opt => opt.MapFrom(src => src.AuthorisationRequest.Aid))
                .ForMember(dst => dst.ApplicationInterchangeProfile, opt => opt.MapFrom(src => src.AuthorisationRequest.ApplicationInterchangeProfile))
                .ForMember(dst => dst.ApplicationPanSequenceNumber, opt => opt.MapFrom(src => src.AuthorisationRequest.ApplicationPanSequenceNumber))
                .ForMember(dst => dst.ApplicationPan, opt => opt.MapFrom(src => src.AuthorisationRequest.ApplicationPan))
                .ForMember(dst => dst.ApplicationTransactionCounter, opt => opt.MapFrom(src => src.AuthorisationRequest.ApplicationTransactionCounter))
                .ForMember(dst => dst.AsrpData, opt => opt.MapFrom(src => src.AuthorisationRequest.AsrpData))
                .ForMember(dst => dst.AuthorisationCode, opt => opt.MapFrom(src => src.AuthorisationRequest.AuthorisationCode))
                .ForMember(dst => dst.AuthorisationMessageReasonCode, opt => opt.MapFrom(src => src.AuthorisationRequest.AuthorisationMessageReasonCode))
                .ForMember(dst => dst.AutomatedAddressVerification, opt => opt.MapFrom(src => src.AuthorisationRequest.AutomatedAddressVerification))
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
                .ForMember(dst => dst.OriginalSchemeTransactionIdentifier, opt => opt.Ignore() )
                .ForMember(dst => dst.OriginalTransactionReferenceNumber, opt => opt.MapFrom(src => src.AuthorisationRequest.OriginalTransactionReferenceNumber))
                .ForMember(dst => dst.OriginalTransactionSequenceCounter, opt => opt.MapFrom(src => src.AuthorisationRequest.OriginalTransactionSequenceCounter))
                .ForMember(dst => dst.PartialApprovalFlag, opt => opt.MapFrom(src => src.AuthorisationRequest.PartialApprovalFlag))
                .ForMember(dst => dst.PaymentAccountReference, opt => opt.MapFrom(src => src.AuthorisationRequest.PaymentAccountReference))
                .ForMember(dst => dst.PetrolPosdData, opt => opt.MapFrom(src => src.AuthorisationRequest.PetrolPosdData))
                .ForMember(dst => dst.PosEntryMode, opt => opt.MapFrom(src => src.AuthorisationRequest.PosEntryMode))
                .ForMember(dst => dst.ScaExemptionIndicator, opt => opt.MapFrom(src => src.AuthorisationRequest.ScaExemptionIndicator))
                .ForMember(dst => dst.ServiceCode, opt => opt.MapFrom(src => src.AuthorisationRequest.ServiceCode))
                .ForMember(dst => dst.SessionKeyCryptogram, opt => opt.Ignore())
                .ForMember(dst => dst.RestrictionsPerAid, opt => opt.MapFrom(src => src.AuthorisationRequest.RestrictionsPerAid))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.AuthorisationRequest.TerminalId))
                .ForMember(dst => dst.TerminalVerificationResults, opt => opt.MapFrom(src => src.AuthorisationRequest.TerminalVerificationResults))
                .ForMember(dst => dst.TokenCryptogram, opt => opt.MapFrom(src => src.AuthorisationRequest.TokenCryptogram))
                .ForMember(dst => dst.TokenRequestorId, opt => opt.MapFrom(src => src.AuthorisationRequest.TokenRequestorId))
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
                .ForMember(dst => dst.ApplicationExpirationDate, opt => opt.MapFrom(src => src.AuthorisationRequest.ApplicationExpirationDate.Plaintext))
                .ForMember(dst => dst.AmericanExpressVerificationValue, opt => opt.MapFrom(src => src.AuthorisationRequest.AmericanExpressVerificationValue))
                .ForMember(dst => dst.CardholderAuthenticationAttempt, opt => opt.MapFrom(src => src.AuthorisationRequest.CardholderAuthenticationAttempt))
                .ForMember(dst => dst.CardholderAuthenticationVerificationValue, opt => opt.MapFrom(src => src.AuthorisationRequest.CardholderAuthenticationVerificationValue))
                .ForMember(dst => dst.XID, opt => opt.MapFrom(src => src.AuthorisationRequest.XID))
                .ForMember(dst => dst.InAppFlag, opt => opt.MapFrom(src => src.AuthorisationRequest.InAppFlag))
                .ForMember(dst => dst.WalletProvider, opt => opt.MapFrom(src => src.AuthorisationRequest.WalletProvider))
                .ForMember(dst => dst.PosTerminalLocation, opt => opt.MapFrom(src => src.AuthorisationRequest.PosTerminalLocation))
                .ForMember(dst => dst.ElectronicCommerceIndicator, opt => opt.MapFrom(src => src.AuthorisationRequest.ElectronicCommerceIndicator))
                .ForMember(dst => dst.UniversalCardholderAuthenticationField, opt => opt.MapFrom(src => src.AuthorisationRequest.UniversalCardholderAuthenticationField))
                .ForMember(dst => dst.ECommerceCardNumber, opt => opt.MapFrom(src => src.AuthorisationRequest.ECommerceCardNumber))
                .ForMember(dst => dst.ECommerceChallenge, opt => opt.MapFrom(src => src.AuthorisationRequest.ECommerceChallenge))
                .ForMember(dst => dst.ECommerceOneTimePassword, opt => opt.MapFrom(src => src.AuthorisationRequest.ECommerceOneTimePassword))
                .ForMember(dst => dst.PartialPurchaseCounter, opt => opt.MapFrom(src => src.AuthorisationRequest.PartialPurchaseCounter))
                .ForMember(dst => dst.PartialPurchaseFinalFlag, opt => opt.MapFrom(src => src.AuthorisationRequest.PartialPurchaseFinalFlag))
                .ForMember(dst => dst.Version3DSecure, opt => opt.MapFrom(src => src.AuthorisationRequest.Version3DSecure))
                ;

            // Reverse map for the outer message. ParentContainer and Ep2Extensions are ignored at
            // this level, so the outer message gets neither from the model. The nested
            // AuthorisationRequest is mapped from the entire model object, which makes AutoMapper
            // look up the model-to-nested map registered next. That map must be in the same
            // configuration or mapping fails at run time. Because AutoMapper resolves maps when
            // the configuration is built, the order of the two CreateMap calls does not matter.
            mapperCfg.CreateMap<AuthorisationRequest, Unversioned5.AuthorisationRequestMessage>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.AuthorisationRequest, opt => opt.MapFrom(src => src));

            mapperCfg.CreateMap<AuthorisationRequest, Unversioned5.AuthorisationRequest>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.AutomatedAddressVerification, opt => opt.MapFrom(src => src.AutomatedAddressVerification))
                .ForMember(dst => dst.TransactionCurrencyCode, opt => opt.MapFrom(src => src.AmountAuthorised.CurrencyCode))
                .ForMember(dst => dst.TransactionDate, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime)))
                .ForMember(dst => dst.TransactionTime, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime)))
                ;
        }
    }
}
