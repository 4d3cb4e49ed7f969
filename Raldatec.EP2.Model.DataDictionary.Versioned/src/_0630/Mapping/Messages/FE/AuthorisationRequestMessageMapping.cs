/*
 * Registers AutoMapper maps that convert an authorisation request between the version 0630 message
 * classes and the version-independent AuthorisationRequest model. When reading a message, the
 * first map pulls almost every value from the nested AuthorisationRequest element. It joins each
 * raw amount with the transaction currency code into an amount object, and joins the separate date
 * and time fields into one date-time. When writing, the second map wraps an unversioned request in
 * a message by handing the whole request to the third map. The third map fills the nested element
 * and splits currency and date-time back into separate fields. CreateMap only records these rules;
 * they take effect when a mapper is built from the configuration.
 */
using System;
using Raldatec.Common.AmountLibrary;
using Raldatec.Common.AmountLibrary.Resources;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using Raldatec.EP2.Model.Extensions;
using Raldatec.EP2.Model.Security;
using AutoMapper;
using AutoMapper.Configuration;
using AuthorisationRequest = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE.AuthorisationRequest;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Messages.FE
{
    /// <summary>
    /// Holds no state; its one method only adds map definitions to a configuration object that the
    /// caller owns.
    /// </summary>
    public static class AuthorisationRequestMessageMapping
    {
        /// <summary>
        /// Must be called on the configuration before a mapper is created from it. The converter is
        /// captured by the mapping lambdas and is invoked on each mapping rather than during this
        /// call, so it must stay usable for as long as any mapper built from this configuration is
        /// in use.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg,
                                     Ep2DateTimeConverter ep2DateTimeConverter)
        {
            // Message-to-model direction. Every source expression reads through
            // src.AuthorisationRequest, the nested element, except Ep2SpecVersion, which comes
            // from the message itself. Destination members not named in this chain fall back to
            // AutoMapper's name matching, and AutoMapper's configuration validation reports any
            // that remain unmatched.
            mapperCfg.CreateMap<AuthorisationRequestMessage, AuthorisationRequest>()
                     .ForMember(dst => dst.Ep2SpecVersion, opt => { opt.MapFrom(src => src.Ep2SpecVersion); })
                     .ForMember(dst => dst.MessageNumber, opt => { opt.MapFrom(src => src.AuthorisationRequest.MessageNumber); })
                     .ForMember(dst => dst.Ep2Extensions,
                                opt =>
                                {
                                    // Extensions come from the nested element, not from the
                                    // message's own Ep2Extensions property, which the reverse map
                                    // below leaves unset.
                                    opt.MapFrom(
                                        src => src.AuthorisationRequest.Ep2Extensions);
                                })
                     .ForMember(dst => dst.AcquirerId, opt => { opt.MapFrom(src => src.AuthorisationRequest.AcquirerId); })
                     .ForMember(dst => dst.AdditionalInfo, opt => { opt.MapFrom(src => src.AuthorisationRequest.AdditionalInfo); })
                     .ForMember(dst => dst.AmountAuthorised,
                                opt =>
                                {
                                    // An amount object is produced only when both the raw amount
                                    // and the transaction currency code have values. If either is
                                    // missing, the destination gets null, so an amount sent
                                    // without a currency code is dropped rather than guessed. The
                                    // condition is evaluated before the branches, so
                                    // TransactionCurrencyCode.Value is read only after HasValue is
                                    // confirmed. The decimal-digit count comes from the currency
                                    // table entry for that code and is narrowed to byte. For
                                    // example, a currency listed with 2 decimal digits passes 2 to
                                    // AmountConverter.Convert together with the raw amount and the
                                    // code.
                                    opt.MapFrom(src =>
                                                    src.AuthorisationRequest.AmountAuthorised.HasValue &&
                                                    src.AuthorisationRequest.TransactionCurrencyCode.HasValue

                                                        ? AmountConverter.Convert(src.AuthorisationRequest.AmountAuthorised,
                                                                                  src.AuthorisationRequest.TransactionCurrencyCode,
                                                                                  (byte)CurrencyTable
                                                                                     .GetCurrency(
                                                                                          src.AuthorisationRequest
                                                                                             .TransactionCurrencyCode.Value)
                                                                                     .DecimalDigits)
                                                        : null);
                                })

                     .ForMember(dst => dst.AmountOther,
                                opt =>
                                {
                                    // Follows the same rule as AmountAuthorised: the result is
                                    // null unless both AmountOther and the currency code are set.
                                    // Both amounts use the single transaction currency code and
                                    // its decimal-digit count, so they always come out in the same
                                    // currency.
                                    opt.MapFrom(src =>

                                                    src.AuthorisationRequest.AmountOther.HasValue &&
                                                    src.AuthorisationRequest.TransactionCurrencyCode.HasValue

                                                        ? AmountConverter.Convert(src.AuthorisationRequest.AmountOther,
                                                                                  src.AuthorisationRequest.TransactionCurrencyCode,
                                                                                  (byte)CurrencyTable
                                                                                     .GetCurrency(
                                                                                          src.AuthorisationRequest
                                                                                             .TransactionCurrencyCode.Value)
                                                                                     .DecimalDigits)
                                                        : null);
                                })
                     .ForMember(dst => dst.ApplicationCryptogram,
                                opt => { opt.MapFrom(src => src.AuthorisationRequest.ApplicationCryptogram); })
                     .ForMember(dst => dst.ApplicationEffectiveDate,
                                opt =>
                                {
                                    opt.MapFrom(
                                        src => src.AuthorisationRequest.ApplicationEffectiveDate);
                                })
                     .ForMember(dst => dst.Aid, opt => { opt.MapFrom(src => src.AuthorisationRequest.Aid); })
                     .ForMember(dst => dst.ApplicationInterchangeProfile,
                                opt =>
                                {
                                    opt.MapFrom(
                                        src => src.AuthorisationRequest.ApplicationInterchangeProfile);
                                })
                     .ForMember(dst => dst.ApplicationPanSequenceNumber,
                                opt =>
                                {
                                    opt.MapFrom(
                                        src => src.AuthorisationRequest.ApplicationPanSequenceNumber);
                                })
                     .ForMember(dst => dst.ApplicationPan,
                                opt => { opt.MapFrom(src => src.AuthorisationRequest.ApplicationPan); })
                     .ForMember(dst => dst.ApplicationTransactionCounter,
                                opt =>
                                {
                                    opt.MapFrom(
                                        src => src.AuthorisationRequest.ApplicationTransactionCounter);
                                })
                     .ForMember(dst => dst.AsrpData,
                                opt =>
                                {
                                    // Ignore leaves AsrpData at whatever the destination object
                                    // holds after construction, and no value is read from the
                                    // message for it. It also stops AutoMapper's configuration
                                    // validation from reporting the member as unmapped.
                                    opt.Ignore();
                                })
                     .ForMember(dst => dst.AuthorisationCode,
                                opt => { opt.MapFrom(src => src.AuthorisationRequest.AuthorisationCode); })
                     .ForMember(dst => dst.AuthorisationMessageReasonCode,
                                opt =>
                                {
                                    opt.MapFrom(
                                        src => src.AuthorisationRequest.AuthorisationMessageReasonCode);
                                })
                     .ForMember(dst => dst.AutomatedAddressVerification,
                                opt =>
                                {
                                    opt.MapFrom(
                                        src => src.AuthorisationRequest.AutomatedAddressVerification);
                                })
                     .ForMember(dst => dst.CardVerificationCode2,
                                opt => { opt.MapFrom(src => src.AuthorisationRequest.CardVerificationCode2.Plaintext); })
                     .ForMember(dst => dst.ContactlessCustomerExclusiveData,
                                opt =>
                                {
                                    opt.MapFrom(
                                        src => src.AuthorisationRequest.ContactlessCustomerExclusiveData);
                                })
                     .ForMember(dst => dst.ContactlessFormFactorIndicator,
                                opt =>
                                {
                                    opt.MapFrom(
                                        src => src.AuthorisationRequest.ContactlessFormFactorIndicator);
                                })
                     .ForMember(dst => dst.ContactlessKernelId,
                                opt =>
                                {
                                    // ContactlessKernelId is likewise not read from the message;
                                    // without this Ignore, AutoMapper would try to match it by
                                    // name instead.
                                    opt.Ignore();
                                })
                     .ForMember(dst => dst.ContactlessTerminalCapabilities,
                                opt =>
                                {
                                    opt.MapFrom(
                                        src => src.AuthorisationRequest.ContactlessTerminalCapabilities);
                                })
                     .ForMember(dst => dst.ContactlessThirdPartyData,
                                opt =>
                                {
                                    opt.MapFrom(
                                        src => src.AuthorisationRequest.ContactlessThirdPartyData);
                                })
                     .ForMember(dst => dst.CryptogramInformationData,
                                opt =>
                                {
                                    opt.MapFrom(
                                        src => src.AuthorisationRequest.CryptogramInformationData);
                                })
                     .ForMember(dst => dst.CustomerData,
                                opt =>
                                {
                                    // CustomerData is not filled from the message.
                                    opt.Ignore();
                                })
                     .ForMember(dst => dst.CardholderVerificationMethodResults,
                                opt =>
                                {
                                    opt.MapFrom(
                                        src => src.AuthorisationRequest.CardholderVerificationMethodResults);
                                })
                     .ForMember(dst => dst.DeferredTransactionDateTime,
                                opt =>
                                {
                                    // Both deferred-transaction members here, and IsDeferred
                                    // below, are ignored, so a request read from a 0630 message
                                    // gets no deferred-transaction data from it.
                                    opt.Ignore();
                                })
                     .ForMember(dst => dst.DeferredTransactionSequenceCounter,
                                opt =>
                                {
                                    opt.Ignore();
                                })
                     .ForMember(dst => dst.DSTransactionId,
                                opt => { opt.MapFrom(src => src.AuthorisationRequest.DSTransactionId); })
                     .ForMember(dst => dst.EncipheredPin,
                                opt =>
                                {
                                    // The enciphered PIN block is passed straight through with no
                                    // conversion of its own in this map. CardVerificationCode2 and
                                    // ApplicationExpirationDate differ: they are unwrapped through
                                    // their Plaintext member.
                                    opt.MapFrom(
                                        src => src.AuthorisationRequest.EncipheredPin);
                                })
                     .ForMember(dst => dst.InstallmentFlag,
                                opt =>
                                {
                                    // InstallmentFlag is not read from the message.
                                    opt.Ignore();
                                })
                     .ForMember(dst => dst.IsDeferred,
                                opt =>
                                {
                                    // IsDeferred is ignored too, so this map does not derive it
                                    // from the deferred members either.
                                    opt.Ignore();
                                })
                     .ForMember(dst => dst.IssuerApplicationData,
                                opt =>
                                {
                                    opt.MapFrom(
                                        src => src.AuthorisationRequest.IssuerApplicationData);
                                })
                     .ForMember(dst => dst.NewEncipheredPin,
                                opt =>
                                {
                                    opt.MapFrom(
                                        src => src.AuthorisationRequest.NewEncipheredPin);
                                })
                     .ForMember(dst => dst.OriginalSchemeTransactionIdentifier,
                                opt =>
                                {
                                    // The original scheme transaction identifier and the original
                                    // reference number are ignored.
                                    // OriginalTransactionSequenceCounter and OriginalDataElements
                                    // below are copied, so only those original-transaction values
                                    // are carried over.
                                    opt.Ignore();
                                })
                     .ForMember(dst => dst.OriginalTransactionReferenceNumber,
                                opt =>
                                {
                                    opt.Ignore();
                                })
                     .ForMember(dst => dst.OriginalTransactionSequenceCounter,
                                opt =>
                                {
                                    opt.MapFrom(
                                        src => src.AuthorisationRequest.OriginalTransactionSequenceCounter);
                                })
                     .ForMember(dst => dst.PartialApprovalFlag,
                                opt =>
                                {
                                    opt.MapFrom(
                                        src => src.AuthorisationRequest.PartialApprovalFlag);
                                })
                     .ForMember(dst => dst.PaymentAccountReference,
                                opt =>
                                {
                                    // PaymentAccountReference is not read from the message.
                                    opt.Ignore();
                                })
                     .ForMember(dst => dst.PetrolPosdData,
                                opt =>
                                {
                                    opt.MapFrom(
                                        src => src.AuthorisationRequest.PetrolPosdData);
                                })
                     .ForMember(dst => dst.PosEntryMode,
                                opt =>
                                {
                                    opt.MapFrom(
                                        src => src.AuthorisationRequest.PosEntryMode);
                                })
                     .ForMember(dst => dst.ScaExemptionIndicator,
                                opt =>
                                {
                                    opt.MapFrom(
                                        src => src.AuthorisationRequest.ScaExemptionIndicator);
                                })
                     .ForMember(dst => dst.ServiceCode,
                                opt =>
                                {
                                    opt.MapFrom(
                                        src => src.AuthorisationRequest.ServiceCode);
                                })
                     .ForMember(dst => dst.SessionKeyCryptogram,
                                opt =>
                                {
                                    // SessionKeyCryptogram is ignored, whereas EncipheredPin and
                                    // NewEncipheredPin above are copied.
                                    opt.Ignore();
                                })
                     .ForMember(dst => dst.RestrictionsPerAid,
                                opt =>
                                {
                                    opt.MapFrom(
                                        src => src.AuthorisationRequest.RestrictionsPerAid);
                                })
                     .ForMember(dst => dst.TerminalId,
                                opt => { opt.MapFrom(src => src.AuthorisationRequest.TerminalId); })
                     .ForMember(dst => dst.TerminalVerificationResults,
                                opt =>
                                {
                                    opt.MapFrom(
                                        src => src.AuthorisationRequest.TerminalVerificationResults);
                                })
                     .ForMember(dst => dst.TokenCryptogram,
                                opt =>
                                {
                                    // The token cryptogram and the token requestor ID are both
                                    // ignored; Wallet and WalletProvider further down are copied.
                                    opt.Ignore();
                                })
                     .ForMember(dst => dst.TokenRequestorId,
                                opt =>
                                {
                                    opt.Ignore();
                                })
                     .ForMember(dst => dst.Track2Data,
                                opt =>
                                {
                                    opt.MapFrom(
                                        src => src.AuthorisationRequest.Track2Data);
                                })
                     .ForMember(dst => dst.Track2EquivalentData,
                                opt =>
                                {
                                    opt.MapFrom(
                                        src => src.AuthorisationRequest.Track2EquivalentData);
                                })
                     .ForMember(dst => dst.Track3Data,
                                opt =>
                                {
                                    opt.MapFrom(
                                        src => src.AuthorisationRequest.Track3Data);
                                })
                     .ForMember(dst => dst.TransactionDateTime,
                                opt =>
                                {
                                    // Date and time arrive as two separate fields, and the
                                    // converter passed to CreateMap merges them into one
                                    // destination value. The lambda captures that converter, so
                                    // its Convert runs on every mapping call. Whatever it returns
                                    // for missing or unusable parts becomes TransactionDateTime
                                    // unchanged.
                                    opt.MapFrom(src => ep2DateTimeConverter.Convert(
                                                    src.AuthorisationRequest.TransactionDate,
                                                    src.AuthorisationRequest.TransactionTime));
                                })
                     .ForMember(dst => dst.TransactionReasonCode,
                                opt =>
                                {
                                     // TransactionReasonCode is not read from the message.
                                     opt.Ignore();
                                })
                     .ForMember(dst => dst.TransactionReferenceNumber,
                                opt =>
                                {
                                    opt.MapFrom(
                                        src => src.AuthorisationRequest.TransactionReferenceNumber);
                                })
                     .ForMember(dst => dst.TransactionSequenceCounter,
                                opt =>
                                {
                                    opt.MapFrom(
                                        src => src.AuthorisationRequest.TransactionSequenceCounter);
                                })
                     .ForMember(dst => dst.TransactionTypeExtension,
                                opt =>
                                {
                                    opt.MapFrom(
                                        src => src.AuthorisationRequest.TransactionTypeExtension);
                                })
                     .ForMember(dst => dst.UnpredictableNumber,
                                opt =>
                                {
                                    opt.MapFrom(
                                        src => src.AuthorisationRequest.UnpredictableNumber);
                                })
                     .ForMember(dst => dst.Wallet,
                                opt =>
                                {
                                    // Wallet and WalletProvider are copied separately; this map
                                    // derives neither from the other.
                                    opt.MapFrom(src => src.AuthorisationRequest.Wallet);
                                })
                     .ForMember(dst => dst.OriginalDataElements,
                                opt =>
                                {
                                    // OriginalDataElements is copied as a whole. If its source and
                                    // destination types differ, AutoMapper needs a map between
                                    // them registered in the same configuration.
                                    opt.MapFrom(src => src.AuthorisationRequest.OriginalDataElements);
                                })
                     .ForMember(dst => dst.ApplicationExpirationDate,
                                opt =>
                                {
                                    // The expiration date sits in a wrapper on the message side.
                                    // Only its Plaintext member is copied, as with
                                    // CardVerificationCode2 above, so the destination holds the
                                    // unwrapped value.
                                    opt.MapFrom(src => src.AuthorisationRequest.ApplicationExpirationDate.Plaintext);
                                })
                     .ForMember(dst => dst.AmericanExpressVerificationValue,
                                opt =>
                                {
                                    opt.MapFrom(src => src.AuthorisationRequest.AmericanExpressVerificationValue);
                                })
                     .ForMember(dst => dst.CardholderAuthenticationAttempt,
                                opt =>
                                {
                                    opt.MapFrom(src => src.AuthorisationRequest.CardholderAuthenticationAttempt);
                                })
                     .ForMember(dst => dst.CardholderAuthenticationVerificationValue,
                                opt =>
                                {
                                    opt.MapFrom(src => src.AuthorisationRequest.CardholderAuthenticationVerificationValue);
                                })
                     .ForMember(dst => dst.XID,
                                opt =>
                                {
                                    opt.MapFrom(src => src.AuthorisationRequest.XID);
                                })
                     .ForMember(dst => dst.InAppFlag,
                                opt =>
                                {
                                    opt.MapFrom(src => src.AuthorisationRequest.InAppFlag);
                                })
                     .ForMember(dst => dst.WalletProvider,
                                opt =>
                                {
                                    opt.MapFrom(src => src.AuthorisationRequest.WalletProvider);
                                })
                     .ForMember(dst => dst.PosTerminalLocation,
                                opt =>
                                {
                                    opt.MapFrom(src => src.AuthorisationRequest.PosTerminalLocation);
                                })
                     .ForMember(dst => dst.ElectronicCommerceIndicator,
                                opt =>
                                {
                                    opt.MapFrom(src => src.AuthorisationRequest.ElectronicCommerceIndicator);
                                })
                     .ForMember(dst => dst.UniversalCardholderAuthenticationField,
                                opt =>
                                {
                                    opt.MapFrom(src => src.AuthorisationRequest.UniversalCardholderAuthenticationField);
                                })
                     .ForMember(dst => dst.ECommerceCardNumber,
                                opt =>
                                {
                                    opt.MapFrom(src => src.AuthorisationRequest.ECommerceCardNumber);
                                })
                     .ForMember(dst => dst.ECommerceChallenge,
                                opt =>
                                {
                                    opt.MapFrom(src => src.AuthorisationRequest.ECommerceChallenge);
                                })
                     .ForMember(dst => dst.ECommerceOneTimePassword,
                                opt =>
                                {
                                    opt.MapFrom(src => src.AuthorisationRequest.ECommerceOneTimePassword);
                                })
                     .ForMember(dst => dst.PartialPurchaseCounter,
                                opt =>
                                {
                                    // Both partial-purchase members are ignored, whereas
                                    // PartialApprovalFlag above is copied from the message.
                                    opt.Ignore();
                                })
                     .ForMember(dst => dst.PartialPurchaseFinalFlag,
                                opt =>
                                {
                                    opt.Ignore();
                                })
                     .ForMember(dst => dst.Version3DSecure,
                                opt =>
                                {
                                    // Last rule of the message-to-model map. Any other destination
                                    // member on the model that has no same-named source must be
                                    // given a rule or an Ignore in this chain to pass
                                    // configuration validation.
                                    opt.MapFrom(src => src.AuthorisationRequest.Version3DSecure);
                                }
            );

            // Model-to-message direction. The message only wraps the nested element, so apart from
            // two ignored members, all the work is handed to the third map through the
            // AuthorisationRequest member.
            mapperCfg.CreateMap<AuthorisationRequest, AuthorisationRequestMessage>()
                     .ForMember(dst => dst.ParentContainer,
                                opt =>
                                {
                                    // Mapping does not produce the parent-container link, so it
                                    // stays unset on the new message; the third map does the same
                                    // for the nested element.
                                    opt.Ignore();
                                })
                     .ForMember(dst => dst.Ep2Extensions,
                                opt =>
                                {
                                    // Extensions on the message wrapper are left unset. The first
                                    // map reads extensions only from the nested element, so this
                                    // direction does not write them on the wrapper either.
                                    opt.Ignore();
                                })
                     .ForMember(dst => dst.AuthorisationRequest,
                                opt =>
                                {
                                    // Maps the whole unversioned request onto the nested element.
                                    // AutoMapper resolves this with the model-to-0630 map
                                    // registered next. The order of registration within this
                                    // method does not matter, but that map must exist in the same
                                    // configuration or mapping fails at run time.
                                    opt.MapFrom(src => src);
                                });

            // Builds the nested 0630 element. The target must be namespace-qualified because the
            // using alias at the top makes the bare name AuthorisationRequest refer to the
            // unversioned model. Only members that need special handling are listed here; the
            // rest, such as Ep2Extensions, are matched by name.
            mapperCfg.CreateMap<AuthorisationRequest, _0630.Messages.FE.AuthorisationRequest>()
                     .ForMember(dst => dst.ParentContainer,
                                opt =>
                                {
                                    // ParentContainer on the nested element is left unset, just as
                                    // on the wrapper.
                                    opt.Ignore();
                                })
                     .ForMember(dst => dst.AutomatedAddressVerification,
                                opt =>
                                {
                                    // This same-named member is configured explicitly. AutoMapper
                                    // applies any type map or converter registered between the two
                                    // property types.
                                    opt.MapFrom(src => src.AutomatedAddressVerification);
                                })
                     .ForMember(dst => dst.TransactionCurrencyCode,
                                opt =>
                                {
                                    // The single wire currency field is taken from
                                    // AmountAuthorised only. For example, if AmountAuthorised is
                                    // in one currency and AmountOther in another, the message
                                    // records the first one. Reading it back through the first map
                                    // then gives both amounts that currency.
                                    opt.MapFrom(src => src.AmountAuthorised.CurrencyCode);
                                })
                     .ForMember(dst => dst.TransactionDate,
                                opt =>
                                {
                                    // ConvertToEp2Date here and ConvertToEp2Time below split the
                                    // model's single date-time into the two wire fields, the
                                    // reverse of the Convert call in the first map. A value
                                    // survives a round trip only if these conversions undo each
                                    // other for it.
                                    opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime));
                                })
                     .ForMember(dst => dst.TransactionTime,
                                opt =>
                                {
                                    // This is the time half of the split. It reads the same
                                    // TransactionDateTime as the date half, so both wire fields
                                    // describe one instant.
                                    opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime));
                                })
                     ;
        }
    }
}
