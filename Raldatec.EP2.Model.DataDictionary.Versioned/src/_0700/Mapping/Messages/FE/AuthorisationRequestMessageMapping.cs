/*
 * Registers AutoMapper maps that convert an authorisation request between the version-0700 message
 * model and the version-independent AuthorisationRequest. The forward map flattens the 0700
 * wrapper, whose fields mostly sit under a nested AuthorisationRequest, into the flat unversioned
 * object. On the way, it rebuilds amounts from a raw value plus the currency code and joins
 * separate date and time fields. The two reverse maps work as a pair: the wrapper map hands the
 * whole source object to its nested request, and AutoMapper fills that request through the second
 * reverse map. That second map splits the date-time and takes the currency code back out of the
 * authorised amount.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using AutoMapper;
using AutoMapper.Configuration;
using System;
using System.Text;
using Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Messages.FE
{
    /// <summary>
    /// Only holds the map registration, with no state of its own, so the same configuration
    /// expression can gather maps for other message types before the mapper is built.
    /// </summary>
    public static class AuthorisationRequestMessageMapping
    {
        /// <summary>
        /// Adds all three maps to mapperCfg, so it has to run before the configuration is turned
        /// into a mapper. The converter is captured inside the lambdas and used each time a request
        /// is mapped, not only during registration, so it must stay usable for as long as the
        /// mapper does.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
        {
            // Almost every destination member is read from the nested src.AuthorisationRequest,
            // but Ep2SpecVersion comes from the wrapper itself. Each amount is built only when
            // both the amount and TransactionCurrencyCode have values; if either is missing, the
            // destination amount is null, and AmountOther uses the same currency code as
            // AmountAuthorised. The currency's DecimalDigits is looked up in CurrencyTable and
            // cast to byte before it is passed to AmountConverter, which receives the raw amount,
            // the code and that digit count. Members marked Ignore get no value from this map and
            // keep whatever the new destination object starts with. TransactionDateTime is built
            // by passing TransactionDate and TransactionTime together to
            // ep2DateTimeConverter.Convert.
            mapperCfg.CreateMap<Versioned._0700.Messages.FE.AuthorisationRequestMessage, Unversioned.Messages.FE.AuthorisationRequest>()                
                .ForMember(dst => dst.Ep2SpecVersion, opt => opt.MapFrom(src => src.Ep2SpecVersion))
                .ForMember(dst => dst.MessageNumber, opt =>                           opt.MapFrom(src => src.AuthorisationRequest.MessageNumber))
                .ForMember(dst => dst.Ep2Extensions, opt =>                           opt.MapFrom(src => src.AuthorisationRequest.Ep2Extensions))
                .ForMember(dst => dst.AcquirerId, opt =>                              opt.MapFrom(src => src.AuthorisationRequest.AcquirerId))
                .ForMember(dst => dst.AdditionalInfo, opt =>                          opt.MapFrom(src => src.AuthorisationRequest.AdditionalInfo))
                .ForMember(dst => dst.AmountAuthorised, opt =>                        opt.MapFrom(src => (src.AuthorisationRequest.AmountAuthorised.HasValue && src.AuthorisationRequest.TransactionCurrencyCode.HasValue) ? 
                                                                                                                                                                            AmountConverter.Convert(src.AuthorisationRequest.AmountAuthorised, src.AuthorisationRequest.TransactionCurrencyCode, (byte)Raldatec.Common.AmountLibrary.Resources.CurrencyTable.GetCurrency(src.AuthorisationRequest.TransactionCurrencyCode.Value).DecimalDigits) : null))
                .ForMember(dst => dst.AmountOther, opt =>                             opt.MapFrom(src => (src.AuthorisationRequest.AmountOther.HasValue && src.AuthorisationRequest.TransactionCurrencyCode.HasValue) ? 
                                                                                                                                                                            AmountConverter.Convert(src.AuthorisationRequest.AmountOther, src.AuthorisationRequest.TransactionCurrencyCode, (byte)Raldatec.Common.AmountLibrary.Resources.CurrencyTable.GetCurrency(src.AuthorisationRequest.TransactionCurrencyCode.Value).DecimalDigits) : null))
                .ForMember(dst => dst.ApplicationCryptogram, opt =>                   opt.MapFrom(src => src.AuthorisationRequest.ApplicationCryptogram))
                .ForMember(dst => dst.ApplicationEffectiveDate, opt =>                opt.MapFrom(src => src.AuthorisationRequest.ApplicationEffectiveDate))
                .ForMember(dst => dst.Aid, opt =>                                     opt.MapFrom(src => src.AuthorisationRequest.Aid))
                .ForMember(dst => dst.ApplicationInterchangeProfile, opt =>           opt.MapFrom(src => src.AuthorisationRequest.ApplicationInterchangeProfile))
                .ForMember(dst => dst.ApplicationPanSequenceNumber, opt =>            opt.MapFrom(src => src.AuthorisationRequest.ApplicationPanSequenceNumber))
                .ForMember(dst => dst.ApplicationPan, opt =>                          opt.MapFrom(src => src.AuthorisationRequest.ApplicationPan))
                .ForMember(dst => dst.ApplicationTransactionCounter, opt =>           opt.MapFrom(src => src.AuthorisationRequest.ApplicationTransactionCounter))                
                .ForMember(dst => dst.AsrpData, opt =>                                opt.Ignore())
                .ForMember(dst => dst.AuthorisationCode, opt =>                       opt.MapFrom(src => src.AuthorisationRequest.AuthorisationCode))
                .ForMember(dst => dst.AuthorisationMessageReasonCode, opt =>          opt.MapFrom(src => src.AuthorisationRequest.AuthorisationMessageReasonCode))
                .ForMember(dst => dst.AutomatedAddressVerification, opt =>            opt.MapFrom(src => src.AuthorisationRequest.AutomatedAddressVerification))
                .ForMember(dst => dst.CardVerificationCode2, opt =>                   opt.MapFrom(src => src.AuthorisationRequest.CardVerificationCode2.Plaintext))
                .ForMember(dst => dst.ContactlessCustomerExclusiveData, opt =>        opt.MapFrom(src => src.AuthorisationRequest.ContactlessCustomerExclusiveData))
                .ForMember(dst => dst.ContactlessKernelId, opt =>                     opt.Ignore())
                .ForMember(dst => dst.ContactlessFormFactorIndicator, opt =>          opt.MapFrom(src => src.AuthorisationRequest.ContactlessFormFactorIndicator))
                .ForMember(dst => dst.ContactlessTerminalCapabilities, opt =>         opt.MapFrom(src => src.AuthorisationRequest.ContactlessTerminalCapabilities))
                .ForMember(dst => dst.ContactlessThirdPartyData, opt =>               opt.MapFrom(src => src.AuthorisationRequest.ContactlessThirdPartyData))
                .ForMember(dst => dst.CryptogramInformationData, opt =>               opt.MapFrom(src => src.AuthorisationRequest.CryptogramInformationData))
                .ForMember(dst => dst.CustomerData, opt =>                            opt.Ignore())
                .ForMember(dst => dst.CardholderVerificationMethodResults, opt =>     opt.MapFrom(src => src.AuthorisationRequest.CardholderVerificationMethodResults))
                .ForMember(dst => dst.DeferredTransactionDateTime, opt =>             opt.Ignore())
                .ForMember(dst => dst.DeferredTransactionSequenceCounter, opt =>      opt.Ignore())
                .ForMember(dst => dst.DSTransactionId, opt =>                         opt.MapFrom(src => src.AuthorisationRequest.DSTransactionId))
                .ForMember(dst => dst.EncipheredPin, opt =>                           opt.MapFrom(src => src.AuthorisationRequest.EncipheredPin))
                .ForMember(dst => dst.InstallmentFlag, opt =>                         opt.Ignore())
                .ForMember(dst => dst.IsDeferred, opt =>                              opt.Ignore())
                .ForMember(dst => dst.IssuerApplicationData, opt =>                   opt.MapFrom(src => src.AuthorisationRequest.IssuerApplicationData))
                .ForMember(dst => dst.NewEncipheredPin, opt =>                        opt.MapFrom(src => src.AuthorisationRequest.NewEncipheredPin))
                .ForMember(dst => dst.OriginalSchemeTransactionIdentifier, opt =>     opt.Ignore())
                .ForMember(dst => dst.OriginalTransactionReferenceNumber, opt =>      opt.Ignore())
                .ForMember(dst => dst.PartialApprovalFlag, opt =>                     opt.MapFrom(src => src.AuthorisationRequest.PartialApprovalFlag))
                .ForMember(dst => dst.PaymentAccountReference, opt =>                 opt.Ignore())
                .ForMember(dst => dst.PetrolPosdData, opt =>                          opt.MapFrom(src => src.AuthorisationRequest.PetrolPosdData))
                .ForMember(dst => dst.PosEntryMode, opt =>                            opt.MapFrom(src => src.AuthorisationRequest.PosEntryMode))
                .ForMember(dst => dst.ScaExemptionIndicator, opt =>                   opt.MapFrom(src => src.AuthorisationRequest.ScaExemptionIndicator))
                .ForMember(dst => dst.ServiceCode, opt =>                             opt.MapFrom(src => src.AuthorisationRequest.ServiceCode))
                .ForMember(dst => dst.SessionKeyCryptogram, opt =>                    opt.Ignore())
                .ForMember(dst => dst.RestrictionsPerAid, opt =>                      opt.MapFrom(src => src.AuthorisationRequest.RestrictionsPerAid))
                .ForMember(dst => dst.TerminalId, opt =>                              opt.MapFrom(src => src.AuthorisationRequest.TerminalId))
                .ForMember(dst => dst.TerminalVerificationResults, opt =>             opt.MapFrom(src => src.AuthorisationRequest.TerminalVerificationResults))
                .ForMember(dst => dst.TokenCryptogram, opt =>                         opt.Ignore())
                .ForMember(dst => dst.TokenRequestorId, opt =>                        opt.Ignore())
                .ForMember(dst => dst.Track2Data, opt =>                              opt.MapFrom(src => src.AuthorisationRequest.Track2Data))
                .ForMember(dst => dst.Track2EquivalentData, opt =>                    opt.MapFrom(src => src.AuthorisationRequest.Track2EquivalentData))                
                .ForMember(dst => dst.Track3Data, opt =>                              opt.MapFrom(src => src.AuthorisationRequest.Track3Data))                
                .ForMember(dst => dst.TransactionDateTime, opt =>                     opt.MapFrom(src => ep2DateTimeConverter.Convert(src.AuthorisationRequest.TransactionDate, src.AuthorisationRequest.TransactionTime)))
                .ForMember(dst => dst.TransactionReasonCode, opt =>                   opt.Ignore())
                .ForMember(dst => dst.TransactionReferenceNumber, opt =>              opt.MapFrom(src => src.AuthorisationRequest.TransactionReferenceNumber))
                .ForMember(dst => dst.TransactionSequenceCounter, opt =>              opt.MapFrom(src => src.AuthorisationRequest.TransactionSequenceCounter))
                .ForMember(dst => dst.TransactionTypeExtension, opt =>                opt.MapFrom(src => src.AuthorisationRequest.TransactionTypeExtension))
                .ForMember(dst => dst.UnpredictableNumber, opt =>                     opt.MapFrom(src => src.AuthorisationRequest.UnpredictableNumber))
                .ForMember(dst => dst.Wallet, opt =>                                  opt.MapFrom(src => src.AuthorisationRequest.Wallet))
                .ForMember(dst => dst.OriginalDataElements, opt =>                    opt.MapFrom(src => src.AuthorisationRequest.OriginalDataElements))
                .ForMember(dst => dst.OriginalTransactionSequenceCounter, opt =>      opt.MapFrom(src => src.AuthorisationRequest.OriginalTransactionSequenceCounter))
                .ForMember(dst => dst.ApplicationExpirationDate, opt =>               opt.MapFrom(src => src.AuthorisationRequest.ApplicationExpirationDate.Plaintext))
                .ForMember(dst => dst.AmericanExpressVerificationValue, opt =>        opt.MapFrom(src => src.AuthorisationRequest.AmericanExpressVerificationValue))
                .ForMember(dst => dst.CardholderAuthenticationAttempt, opt =>         opt.MapFrom(src => src.AuthorisationRequest.CardholderAuthenticationAttempt))
                .ForMember(dst => dst.CardholderAuthenticationVerificationValue, opt =>   opt.MapFrom(src => src.AuthorisationRequest.CardholderAuthenticationVerificationValue))
                .ForMember(dst => dst.XID, opt =>                                         opt.MapFrom(src => src.AuthorisationRequest.XID))                
                .ForMember(dst => dst.InAppFlag, opt =>                               opt.MapFrom(src => src.AuthorisationRequest.InAppFlag))
                .ForMember(dst => dst.WalletProvider, opt =>                          opt.MapFrom(src => src.AuthorisationRequest.WalletProvider))
                .ForMember(dst => dst.PosTerminalLocation, opt =>                     opt.MapFrom(src => src.AuthorisationRequest.PosTerminalLocation))
                .ForMember(dst => dst.ElectronicCommerceIndicator, opt =>             opt.MapFrom(src => src.AuthorisationRequest.ElectronicCommerceIndicator))
                .ForMember(dst => dst.UniversalCardholderAuthenticationField, opt =>  opt.MapFrom(src => src.AuthorisationRequest.UniversalCardholderAuthenticationField))
                .ForMember(dst => dst.ECommerceCardNumber, opt =>                     opt.MapFrom(src => src.AuthorisationRequest.ECommerceCardNumber))
                .ForMember(dst => dst.ECommerceChallenge, opt =>                      opt.MapFrom(src => src.AuthorisationRequest.ECommerceChallenge))
                .ForMember(dst => dst.ECommerceOneTimePassword, opt =>                opt.MapFrom(src => src.AuthorisationRequest.ECommerceOneTimePassword))
                .ForMember(dst => dst.PartialPurchaseCounter, opt =>                  opt.Ignore())
                .ForMember(dst => dst.PartialPurchaseFinalFlag, opt =>                opt.Ignore())
                .ForMember(dst => dst.Version3DSecure, opt =>                         opt.MapFrom(src => src.AuthorisationRequest.Version3DSecure));

            
            // Builds the 0700 wrapper from a flat request. AuthorisationRequest is mapped from the
            // whole source object, so AutoMapper resolves it with the map registered next, which
            // turns the unversioned request into the nested 0700 request. ParentContainer and the
            // wrapper-level Ep2Extensions are left unset here. The forward map reads Ep2Extensions
            // from the nested request rather than the wrapper, so a round trip relies on the
            // nested map to carry them. Members not named in this map or the next one are filled
            // by AutoMapper's same-name matching.
            mapperCfg.CreateMap<Unversioned.Messages.FE.AuthorisationRequest, Versioned._0700.Messages.FE.AuthorisationRequestMessage>()
                .ForMember(dst => dst.ParentContainer, opt =>                           opt.Ignore())
                .ForMember(dst => dst.AuthorisationRequest, opt =>                      opt.MapFrom(src => src))
                .ForMember(dst => dst.Ep2Extensions, opt =>                             opt.Ignore());


            // Reverses the field-level parts of the forward map. TransactionCurrencyCode is taken
            // only from AmountAuthorised, and it is null when that amount is null; AmountOther's
            // currency is not read here. When the forward map later sees a null code, it returns
            // null for both amounts. The single TransactionDateTime is split again, with
            // ConvertToEp2Date and ConvertToEp2Time each reading the same value, so these two
            // calls have to stay consistent with Convert for a date-time to survive a round trip.
            // ParentContainer is left unset, as it is on the wrapper.
            mapperCfg.CreateMap<Unversioned.Messages.FE.AuthorisationRequest, Versioned._0700.Messages.FE.AuthorisationRequest>()
                .ForMember(dst => dst.ParentContainer, opt =>                           opt.Ignore())
                .ForMember(dst => dst.AutomatedAddressVerification, opt =>             opt.MapFrom(src => src.AutomatedAddressVerification))
                .ForMember(dst => dst.TransactionCurrencyCode, opt =>                   opt.MapFrom(src => src.AmountAuthorised != null ? src.AmountAuthorised.CurrencyCode : (short?)null)) // Temporary need to send currency code seperately for conversion
                .ForMember(dst => dst.TransactionDate, opt =>                           opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime)))
                .ForMember(dst => dst.TransactionTime, opt =>                           opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime)));
        }
    }
}
