using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Resolver;
using Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.FE;
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.Common.AmountLibrary.Resources;
using AuthorisationResponse = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE.AuthorisationResponse;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Messages.FE
{
    /// <summary>
    /// Registers the AutoMapper maps between the 7.10 authorisation-response message and the
    /// version-independent AuthorisationResponse, in both directions. The 7.10 side keeps every
    /// field in an AuthorisationResponse element nested in the message, so the inbound map reads
    /// through src.AuthorisationResponse. The outbound side has two maps: the message wrapper maps
    /// its AuthorisationResponse member from the whole source object, and that nested object is
    /// filled by its own map. If the nested map is removed, the wrapper map has no way to build
    /// that member.
    /// </summary>
    public static class AuthorisationResponseMessageMapping
    {
        /// <summary>
        /// Must run while the MapperConfigurationExpression is still being built, before a
        /// MapperConfiguration is created from it. Members marked Ignore here have no counterpart
        /// on the other side. Removing an Ignore leaves an unmapped destination member, which
        /// AutoMapper reports when the configuration is validated. The inbound map ignores
        /// IsDeferred, SchemeTransactionIdentifier, PosEntryMode and TransactionTypeExtension, so
        /// these always keep their default values. The amounts are not symmetric across the two
        /// directions. Inbound, AmountAvailable carries its own currency code and AmountAuthorised
        /// takes TransactionCurrencyCode when that is present. AmountOther and AmountReservation
        /// arrive without one and become an Amount with only Value set. Outbound, the only
        /// amount-related fields written are AmountAvailable, its currency code, and
        /// TransactionCurrencyCode taken from AmountAuthorised.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // AuthorisationResponseMessage V7.10 --> AuthorisationResponse V?
            mapperCfg.CreateMap<AuthorisationResponseMessage, AuthorisationResponse>()
                // EdFsDoc9829 ExtensionElements.AcquirerId --> AcquirerId
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.AuthorisationResponse.AcquirerId))
				// EdFsDoc8530 ExtensionElements.AdditionalInfo (0-1) --> AdditionalInfo (0-1)
				.ForMember(dst => dst.AdditionalInfo, opt => opt.MapFrom(src => src.AuthorisationResponse.AdditionalInfo))
                // EdFsDoc9784 ExtensionElements.AmountAuthorised (0-1) --> AmountAuthorised (0-1)
                .ForMember(dst => dst.AmountAuthorised, opt => opt.MapFrom(src => src.AuthorisationResponse.AmountAuthorised.HasValue
                    ? (src.AuthorisationResponse.TransactionCurrencyCode.HasValue
                        ? AmountConverter.Convert(
                            src.AuthorisationResponse.AmountAuthorised,
                            src.AuthorisationResponse.TransactionCurrencyCode,
                            (byte)CurrencyTable.GetCurrency(src.AuthorisationResponse.TransactionCurrencyCode.Value).DecimalDigits)
                        : new Amount
                        {
                            Value = src.AuthorisationResponse.AmountAuthorised.Value
                        })
                    : null))
                // EdFsDoc9783 ExtensionElements.AmountAvailable (0-1) + ExtensionElements.AmountAvailableCurrencyCode (0-1) --> AmountAvailable (0-1)
                .ForMember(dst => dst.AmountAvailable, opt => opt.MapFrom(src => 
                !(src.AuthorisationResponse.AmountAvailable == null)
                    && !(src.AuthorisationResponse.AmountAvailableCurrencyCode == null)
                    ? AmountConverter.Convert(
                        src.AuthorisationResponse.AmountAvailable,
                        src.AuthorisationResponse.AmountAvailableCurrencyCode,
                        (byte)CurrencyTable.GetCurrency(src.AuthorisationResponse.AmountAvailableCurrencyCode.Value).DecimalDigits
                        )
                    : null))
                // EdFsDoc9782 ExtensionElements.AmountOther (0-1) --> AmountOther (0-1)
                .ForMember(dst => dst.AmountOther, opt => opt.MapFrom(src => src.AuthorisationResponse.AmountOther.HasValue
                    ? new Amount
                    {
                        Value = src.AuthorisationResponse.AmountOther.Value
                    }
                    : null))
                // EdFsDoc9785 ExtensionElements.AmountReservation (0-1) --> AmountReservation (0-1)
                .ForMember(dst => dst.AmountReservation, opt => opt.MapFrom(src => src.AuthorisationResponse.AmountReservation.HasValue
                    ? new Amount
                    {
                        Value = src.AuthorisationResponse.AmountReservation.Value
                    }
                    : null))
                // EdFsDoc15973 ExtensionElements.AsrpData (0-N) --> AsrpData (0-N)
                .ForMember(dst => dst.AsrpData, opt => opt.MapFrom(src => src.AuthorisationResponse.AsrpData))
                // EdFsDoc5012 ExtensionElements.AuthorisationCode (0-1) --> AuthorisationCode (0-1)
                .ForMember(dst => dst.AuthorisationCode, opt => opt.MapFrom(src => src.AuthorisationResponse.AuthorisationCode))
                // EdFsDoc22538 ExtensionElements.AuthorisationResponseCode (0-1) --> AuthorisationResponseCode (0-1)
                .ForMember(dst => dst.AuthorisationResponseCode, opt => opt.MapFrom(src => src.AuthorisationResponse.AuthorisationResponseCode))
                // EdFsDoc4981 ExtensionElements.AuthorisationResult --> AuthorisationResult
                .ForMember(dst => dst.AuthorisationResult, opt => opt.MapFrom(src => src.AuthorisationResponse.AuthorisationResult))
                // EdFsDoc8538 ExtensionElements.BalanceExpirationDate (0-1) --> BalanceExpirationDate (0-1)
                .ForMember(dst => dst.BalanceExpirationDate, opt => opt.MapFrom(src => src.AuthorisationResponse.BalanceExpirationDate))
                // EdFsDoc4246 ExtensionElements.CardType (0-1) --> CardType (0-1)
                .ForMember(dst => dst.CardType, opt => opt.MapFrom(src => src.AuthorisationResponse.CardType))
                // EdFsDoc16785 ExtensionElements.Cardholder (0-1) --> Cardholder (0-1)
                .ForMember(dst => dst.Cardholder, opt => opt.MapFrom(src => src.AuthorisationResponse.Cardholder))
                // EdFsDoc14568 ExtensionElements.CustomerData (0-1) --> CustomerData (0-1)
                .ForMember(dst => dst.CustomerData, opt => opt.MapFrom(src => src.AuthorisationResponse.CustomerData))
                // EdFsDoc16783 ExtensionElements.Installment (0-1) --> Installment (0-1)
                .ForMember(dst => dst.Installment, opt => opt.MapFrom(src => src.AuthorisationResponse.Installment))
                // Ignore IsDeferred --> IsDeferred (0-1)
                .ForMember(dst => dst.IsDeferred, opt => opt.Ignore())
                // EdFsDoc27643 ExtensionElements.IssuerAuthenticationData (0-1) --> IssuerAuthenticationData (0-1)
                .ForMember(dst => dst.IssuerAuthenticationData, opt => opt.MapFrom(src => src.AuthorisationResponse.IssuerAuthenticationData))
                // EdFsDoc16263 ExtensionElements.IssuerScript (0-1) --> IssuerScript (0-1)
                .ForMember(dst => dst.IssuerScript, opt => opt.MapFrom(src => src.AuthorisationResponse.IssuerScript))
                // EdFsDoc4516 ExtensionElements.LastFourDigitsOfPan (0-1) --> LastFourDigitsOfPan (0-1)
                .ForMember(dst => dst.LastFourDigitsOfPan, opt => opt.MapFrom(src => src.AuthorisationResponse.LastFourDigitsOfPan))
                // EdFsDoc45637 ExtensionElements.MessageNumber --> MessageNumber
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.AuthorisationResponse.MessageNumber))
                // EdFsDoc31295 ExtensionElements.OriginalReservationData (0-1) --> OriginalReservationData (0-1)
                .ForMember(dst => dst.OriginalReservationData, opt => opt.MapFrom(src => src.AuthorisationResponse.OriginalReservationData))
                // EdFsDoc31285 ExtensionElements.OriginalReservationEmvData (0-1) --> OriginalReservationEmvData (0-1)
                .ForMember(dst => dst.OriginalReservationEmvData, opt => opt.MapFrom(src => src.AuthorisationResponse.OriginalReservationEmvData))
                // ExtensionElements.OriginalTransactionData (0-1) --> OriginalTransactionData (0-1)
                .ForMember(dst => dst.OriginalTransactionData, opt => opt.MapFrom(src => src.AuthorisationResponse.OriginalTransactionData))
                // ExtensionElements.OriginalTransactionReferenceNumber (0-1) --> OriginalTransactionReferenceNumber (0-1)
                .ForMember(dst => dst.OriginalTransactionReferenceNumber, opt => opt.MapFrom(src => src.AuthorisationResponse.OriginalTransactionReferenceNumber))
                // EdFsDoc16902 ExtensionElements.PaymentAccountReference (0-1) --> PaymentAccountReference (0-1)
                .ForMember(dst => dst.PaymentAccountReference, opt => opt.MapFrom(src => src.AuthorisationResponse.PaymentAccountReference))
                // EdFsDoc44057 ExtensionElements.PinRetryCounter (0-1) --> PinRetryCounter (0-1)
                .ForMember(dst => dst.PinRetryCounter, opt => opt.MapFrom(src => src.AuthorisationResponse.PinRetryCounter))
                // EdFsDoc8543 ExtensionElements.PreAuthorisationExpirationDate (0-1) --> PreAuthorisationExpirationDate (0-1)
                .ForMember(dst => dst.PreAuthorisationExpirationDate, opt => opt.MapFrom(src => src.AuthorisationResponse.PreAuthorisationExpirationDate))
				// EdFsDoc6497 ExtensionElements.RestrictionsPerAid (0-1) --> RestrictionsPerAid (0-1)
				.ForMember(dst => dst.RestrictionsPerAid, opt => opt.MapFrom(src => src.AuthorisationResponse.RestrictionsPerAid))
                // ExtensionElements.SchemeTransactionIdentifier (0-1) --> SchemeTransactionIdentifier (0-1)
                .ForMember(dst => dst.SchemeTransactionIdentifier, opt => opt.Ignore())
                // EdFsDoc27529 ExtensionElements.SubBrand (0-1) --> SubBrand (0-1)
                .ForMember(dst => dst.SubBrand, opt => opt.MapFrom(src => src.AuthorisationResponse.SubBrand))
                // EdFsDoc4514 ExtensionElements.TerminalId (0-1) --> TerminalId (0-1)
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.AuthorisationResponse.TerminalId))
                // EdFsDoc44049 ExtensionElements.TransactionReferenceNumber --> TransactionReferenceNumber
                .ForMember(dst => dst.TransactionReferenceNumber, opt => opt.MapFrom(src => src.AuthorisationResponse.TransactionReferenceNumber))
                // EdFsDoc44020 ExtensionElements.TransactionSequenceCounter --> TransactionSequenceCounter
                .ForMember(dst => dst.TransactionSequenceCounter, opt => opt.MapFrom(src => src.AuthorisationResponse.TransactionSequenceCounter))
                // EdFsDoc6607 ExtensionElements.TriggerTerminalInit --> TriggerTerminalInit
                .ForMember(dst => dst.TriggerTerminalInit, opt => opt.MapFrom(src => src.AuthorisationResponse.TriggerTerminalInit))
                // Ignore PosEntryMode
                .ForMember(dst => dst.PosEntryMode, opt => opt.Ignore())
                // Ignore TransactionTypeExtension
                .ForMember(dst => dst.TransactionTypeExtension, opt => opt.Ignore())
                ;

            // AuthorisationResponse V? --> EP2 Message V7.10
            mapperCfg.CreateMap<AuthorisationResponse, AuthorisationResponseMessage>()
                // EdFsDoc8514 - EP2MessageRoot Container --> Ignore ParentContainer
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                // EdFsDoc9830 ExtensionElements --> EP2 message root container --> Ignore Ep2Extensions
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                // EdFsDoc42350 AuthorisationResponse --> AuthorisationResponse
                .ForMember(dst => dst.AuthorisationResponse, opt => opt.MapFrom(src => src))
                ;

            // AuthorisationResponse V? --> AuthorisationResponse V7.10
            mapperCfg.CreateMap<AuthorisationResponse, Versioned._0710.Messages.FE.AuthorisationResponse>()
                // EdFsDoc9850 ExtensionElements container --> Ignore ParentContainer
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                // EdFsDoc9783 AmountAvailable ---> AmountAvailable + AmountAvailableCurrencyCode
                .ForMember(dst => dst.AmountAvailable, opt => opt.MapFrom<AmountAvailableResolver>())
                .ForMember(dst => dst.AmountAvailableCurrencyCode, opt => opt.MapFrom<AmountAvailableCurrencyCodeResolver>())
                // EdFsDoc4246 --> AmountCurrencyCode - CurrencyCode
                .ForMember(dst => dst.TransactionCurrencyCode, opt => opt.MapFrom(src => 
                    src.AmountAuthorised != null
                        ? (short?) src.AmountAuthorised.CurrencyCode
                        : null))
                // EdFsDoc9893 AuthorisationResult mapping
                .ForMember(dst => dst.AuthorisationResult, opt => opt.MapFrom(src => src));
        }
    }
}
