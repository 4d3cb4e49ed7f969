/*
 * Registers AutoMapper maps between the versioned 0510 front-end authorisation request message and
 * the unversioned authorisation request model, in both directions. The forward map flattens the
 * nested AuthorisationRequest body onto the flat unversioned type, taking only the spec version
 * from the outer message. It merges the separate amount and currency code into one amount value,
 * and the separate date and time into one date-time. The reverse direction uses two maps: the
 * wrapper map hands its body member to the body map, which splits currency, date and time back
 * out. The passed converter is captured by the mapping lambdas, so the same instance does the date
 * and time work whenever either direction runs.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.Extensions;
using Raldatec.EP2.Model.Security;
using Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.FE;
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;

using AuthorisationRequestFE = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE.AuthorisationRequest;
using AuthorisationRequestMessageFE = Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.FE.AuthorisationRequestMessage;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Messages.FE
{
    /// <summary>
    /// Holds no state; its only job is to add type maps to a configuration expression that the
    /// caller builds afterwards.
    /// </summary>
    public static class AuthorisationRequestMessageMapping
    {
        /// <summary>
        /// The three CreateMap calls below must all be registered on the same configuration,
        /// because the wrapper map relies on the body map to fill its AuthorisationRequest member.
        /// The ep2DateTimeConverter is used in both directions, so the same instance should be used
        /// for the forward and reverse maps.
        /// </summary>
        [SuppressMessage("Maintainability", "CA1502:Avoid excessive complexity", Justification = "Mapping methods are excluded.")]
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
        {
            #region AuthorisationRequest
            mapperCfg.CreateMap<AuthorisationRequestMessageFE, AuthorisationRequestFE>()
                .ForMember(dst => dst.Ep2SpecVersion, opt => opt.MapFrom(src => src.Ep2SpecVersion))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.AuthorisationRequest.MessageNumber))
                .ForMember(dst => dst.Ep2Extensions, opt => opt.MapFrom(src => src.AuthorisationRequest.Ep2Extensions))
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.AuthorisationRequest.AcquirerId))
                .ForMember(dst => dst.AdditionalInfo, opt => opt.Ignore())
                .ForMember(dst => dst.AmountAuthorised, opt => opt.MapFrom(src =>
                    src.AuthorisationRequest.AmountAuthorised.HasValue &&
                    src.AuthorisationRequest.TransactionCurrencyCode != null
                        ? AmountConverter.Convert(src.AuthorisationRequest.AmountAuthorised,
                            src.AuthorisationRequest.TransactionCurrencyCode, (byte?)Raldatec.Common.AmountLibrary.Resources.CurrencyTable
                                .GetCurrency(src.AuthorisationRequest.TransactionCurrencyCode.Value).DecimalDigits)
                        : null))
                .ForMember(dst => dst.AmountOther, opt => opt.Ignore())
                .ForMember(dst => dst.AmericanExpressVerificationValue, opt => opt.Ignore())
                .ForMember(dst => dst.ApplicationCryptogram, opt => opt.MapFrom(src => src.AuthorisationRequest.ApplicationCryptogram))
                .ForMember(dst => dst.ApplicationEffectiveDate, opt => opt.MapFrom(src => src.AuthorisationRequest.ApplicationEffectiveDate))
                .ForMember(dst => dst.ApplicationExpirationDate, opt => opt.MapFrom(src => src.AuthorisationRequest.ApplicationExpirationDate))
                .ForMember(dst => dst.Aid, opt => opt.MapFrom(src => src.AuthorisationRequest.Aid))
                .ForMember(dst => dst.ApplicationInterchangeProfile, opt => opt.MapFrom(src => src.AuthorisationRequest.ApplicationInterchangeProfile))
                .ForMember(dst => dst.ApplicationPanSequenceNumber, opt => opt.MapFrom(src => src.AuthorisationRequest.ApplicationPanSequenceNumber))
                .ForMember(dst => dst.ApplicationPan, opt => opt.MapFrom(src => src.AuthorisationRequest.ApplicationPan))
                .ForMember(dst => dst.ApplicationTransactionCounter, opt => opt.MapFrom(src => src.AuthorisationRequest.ApplicationTransactionCounter))
                .ForMember(dst => dst.AsrpData, opt => opt.Ignore())
                .ForMember(dst => dst.AuthorisationCode, opt => opt.MapFrom(src => src.AuthorisationRequest.AuthorisationCode))
                .ForMember(dst => dst.AuthorisationMessageReasonCode, opt => opt.Ignore())
                .ForMember(dst => dst.AutomatedAddressVerification, opt => opt.MapFrom(src => src.AuthorisationRequest.AutomatedAddressVerification))
                .ForMember(dst => dst.CardholderAuthenticationAttempt, opt => opt.MapFrom(src => src.AuthorisationRequest.CardholderAuthenticationAttempt))
                .ForMember(dst => dst.CardholderAuthenticationVerificationValue, opt => opt.MapFrom(src => src.AuthorisationRequest.CardholderAuthenticationVerificationValue))
                .ForMember(dst => dst.XID, opt => opt.MapFrom(src => src.AuthorisationRequest.XID))
                .ForMember(dst => dst.CardVerificationCode2, opt => opt.MapFrom(src => src.AuthorisationRequest.CardVerificationCode2))
                .ForMember(dst => dst.ContactlessCustomerExclusiveData, opt => opt.Ignore())
                .ForMember(dst => dst.ContactlessFormFactorIndicator, opt => opt.Ignore())
                .ForMember(dst => dst.ContactlessKernelId, opt => opt.Ignore())
                .ForMember(dst => dst.ContactlessTerminalCapabilities, opt => opt.Ignore())
                .ForMember(dst => dst.ContactlessThirdPartyData, opt => opt.Ignore())
                .ForMember(dst => dst.CryptogramInformationData, opt => opt.MapFrom(src => src.AuthorisationRequest.CryptogramInformationData))
                .ForMember(dst => dst.CustomerData, opt => opt.Ignore())
                .ForMember(dst => dst.CardholderVerificationMethodResults, opt => opt.MapFrom(src => src.AuthorisationRequest.CardholderVerificationMethodResults))
                .ForMember(dst => dst.DSTransactionId, opt => opt.Ignore())
                .ForMember(dst => dst.DeferredTransactionDateTime, opt => opt.Ignore())
                .ForMember(dst => dst.DeferredTransactionSequenceCounter, opt => opt.Ignore())
                .ForMember(dst => dst.ECommerceCardNumber, opt => opt.MapFrom(src => src.AuthorisationRequest.ECommerceCardNumber))
                .ForMember(dst => dst.ECommerceChallenge, opt => opt.MapFrom(src => src.AuthorisationRequest.ECommerceChallenge))
                .ForMember(dst => dst.ECommerceOneTimePassword, opt => opt.MapFrom(src => src.AuthorisationRequest.ECommerceOneTimePassword))
                .ForMember(dst => dst.ElectronicCommerceIndicator, opt => opt.MapFrom(src => src.AuthorisationRequest.ElectronicCommerceIndicator))
                .ForMember(dst => dst.UniversalCardholderAuthenticationField, opt => opt.MapFrom(src => src.AuthorisationRequest.UniversalCardholderAuthenticationField))
                .ForMember(dst => dst.EncipheredPin, opt => opt.MapFrom(src => src.AuthorisationRequest.EncipheredPin))
                .ForMember(dst => dst.InAppFlag, opt => opt.Ignore())
                .ForMember(dst => dst.InstallmentFlag, opt => opt.Ignore())
                .ForMember(dst => dst.IsDeferred, opt => opt.Ignore())
                .ForMember(dst => dst.IssuerApplicationData, opt => opt.MapFrom(src => src.AuthorisationRequest.IssuerApplicationData))
                .ForMember(dst => dst.NewEncipheredPin, opt => opt.Ignore())
                .ForMember(dst => dst.OriginalSchemeTransactionIdentifier, opt => opt.Ignore())
                .ForMember(dst => dst.OriginalTransactionReferenceNumber, opt => opt.Ignore())
                .ForMember(dst => dst.PartialApprovalFlag, opt => opt.Ignore())
                .ForMember(dst => dst.PartialPurchaseCounter, opt => opt.Ignore())
                .ForMember(dst => dst.PartialPurchaseFinalFlag, opt => opt.Ignore())
                .ForMember(dst => dst.PaymentAccountReference, opt => opt.Ignore())
                .ForMember(dst => dst.PetrolPosdData, opt => opt.Ignore())
                .ForMember(dst => dst.PosEntryMode, opt => opt.MapFrom(src => src.AuthorisationRequest.PosEntryMode))
                .ForMember(dst => dst.PosTerminalLocation, opt => opt.Ignore())
                .ForMember(dst => dst.ScaExemptionIndicator, opt => opt.Ignore())
                .ForMember(dst => dst.ServiceCode, opt => opt.MapFrom(src => src.AuthorisationRequest.ServiceCode))
                .ForMember(dst => dst.SessionKeyCryptogram, opt => opt.Ignore())
                .ForMember(dst => dst.RestrictionsPerAid, opt => opt.Ignore())
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.AuthorisationRequest.TerminalId))
                .ForMember(dst => dst.TerminalVerificationResults, opt => opt.MapFrom(src => src.AuthorisationRequest.TerminalVerificationResults))
                .ForMember(dst => dst.TokenCryptogram, opt => opt.Ignore())
                .ForMember(dst => dst.TokenRequestorId, opt => opt.Ignore())
                .ForMember(dst => dst.Track2Data, opt => opt.MapFrom(src => src.AuthorisationRequest.Track2Data))
                .ForMember(dst => dst.Track2EquivalentData, opt => opt.MapFrom(src => src.AuthorisationRequest.Track2EquivalentData))
                .ForMember(dst => dst.Track3Data, opt => opt.MapFrom(src => src.AuthorisationRequest.Track3Data))
                .ForMember(dst => dst.TransactionDateTime, opt => opt.MapFrom(src =>
                    ep2DateTimeConverter.Convert(src.AuthorisationRequest.TransactionDate, src.AuthorisationRequest.TransactionTime)))
                .ForMember(dst => dst.TransactionReasonCode, opt => opt.Ignore())
                .ForMember(dst => dst.TransactionReferenceNumber, opt => opt.MapFrom(src => src.AuthorisationRequest.TransactionReferenceNumber))
                .ForMember(dst => dst.TransactionSequenceCounter, opt => opt.MapFrom(src => src.AuthorisationRequest.TransactionSequenceCounter))
                .ForMember(dst => dst.TransactionTypeExtension, opt => opt.MapFrom(src => src.AuthorisationRequest.TransactionTypeExtension))
                .ForMember(dst => dst.UnpredictableNumber, opt => opt.MapFrom(src => src.AuthorisationRequest.UnpredictableNumber))
                .ForMember(dst => dst.Version3DSecure, opt => opt.Ignore())
                .ForMember(dst => dst.Wallet, opt => opt.Ignore())
                .ForMember(dst => dst.OriginalDataElements, opt => opt.MapFrom(src => src.AuthorisationRequest.OriginalDataElements))
                .ForMember(dst => dst.OriginalTransactionSequenceCounter, opt => opt.Ignore())
                .ForMember(dst => dst.WalletProvider, opt => opt.Ignore())
                ;

            // Maps the unversioned request back into the message wrapper. The AuthorisationRequest
            // member is mapped from the whole source object, so AutoMapper resolves it through the
            // unversioned-to-body map registered next. Members not listed, such as Ep2SpecVersion,
            // are filled by AutoMapper's usual same-name matching. The wrapper's own Ep2Extensions
            // is ignored, so extensions end up only in the inner body, where the forward map reads
            // them. ParentContainer is ignored on the wrapper and again on the body, so neither is
            // filled by the mapper.
            mapperCfg.CreateMap<AuthorisationRequestFE, AuthorisationRequestMessageFE>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.AuthorisationRequest, opt => opt.MapFrom(src => src))
                ;

            // Builds the nested 0510 body from the flat unversioned request. Members with matching
            // names are filled by convention; only the ones needing reshaping are listed.
            // TransactionCurrencyCode is taken from the currency carried inside AmountAuthorised,
            // which reverses the forward map's merge of amount and code. The single
            // TransactionDateTime is split into separate EP2 date and time fields by the
            // converter's ConvertToEp2Date and ConvertToEp2Time. These are the two fields the
            // forward map joins with Convert. Any change to the date or time format therefore has
            // to keep both directions consistent, or a value mapped out and back again will not
            // match.
            mapperCfg.CreateMap<AuthorisationRequestFE, Versioned._0510.Messages.FE.AuthorisationRequest>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.AutomatedAddressVerification,
                    opt => opt.MapFrom(src => src.AutomatedAddressVerification))
                .ForMember(dst => dst.TransactionCurrencyCode, opt => opt.MapFrom(src => src.AmountAuthorised.CurrencyCode))
                .ForMember(dst => dst.TransactionDate, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime)))
                .ForMember(dst => dst.TransactionTime, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime)))
                ;
            #endregion AuthorisationRequest

        }
    }
}
