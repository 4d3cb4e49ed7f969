namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Messages.FE
{
    using Raldatec.Common.AmountLibrary.Resources;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;

    /// <summary>
    /// AuthorisationRequestMessage mapper 
    /// </summary>
    public static class AuthorisationRequestMessageMapping
    {

        /// <summary>
        /// Map from A to B
        /// </summary>
        /// <param name="mapperCfg">the mapper configuration</param>
        /// <param name="ep2DateTimeConverter">The Ep2DateTimeConverter</param>
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
        {
            mapperCfg.CreateMap<Versioned._0501.Messages.FE.AuthorisationRequestMessage, Unversioned.Messages.FE.AuthorisationRequest>()
                .ForMember(dst => dst.Ep2SpecVersion, opt => opt.MapFrom(src => src.Ep2SpecVersion))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.AuthorisationRequest.MessageNumber))
                .ForMember(dst => dst.Ep2Extensions, opt => opt.MapFrom(src => src.AuthorisationRequest.Ep2Extensions)) // don't mix up with unversioned.ep2extesionelement, do NOT user opt.ignore
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.AuthorisationRequest.AcquirerId))
                .ForMember(dst => dst.AdditionalInfo, opt => opt.Ignore())  // unversioned unknown
                .ForMember(dst => dst.AmountAuthorised, opt => opt.MapFrom(src => src.AuthorisationRequest.AmountAuthorised.HasValue && src.AuthorisationRequest.TransactionCurrencyCode.HasValue ? Versioned._0501.Mapping.Converter.AmountConverter.Convert(src.AuthorisationRequest.AmountAuthorised, src.AuthorisationRequest.TransactionCurrencyCode, (byte)CurrencyTable.GetCurrency((int)src.AuthorisationRequest.TransactionCurrencyCode.Value).DecimalDigits) : null))
                .ForMember(dst => dst.AmountOther, opt => opt.Ignore()) // cash back only for accountverification
                .ForMember(dst => dst.ApplicationCryptogram, opt => opt.MapFrom(src => src.AuthorisationRequest.ApplicationCryptogram))
                .ForMember(dst => dst.ApplicationEffectiveDate, opt => opt.MapFrom(src => src.AuthorisationRequest.ApplicationEffectiveDate))
                .ForMember(dst => dst.Aid, opt => opt.MapFrom(src => src.AuthorisationRequest.Aid))
                .ForMember(dst => dst.ApplicationInterchangeProfile, opt => opt.MapFrom(src => src.AuthorisationRequest.ApplicationInterchangeProfile))
                .ForMember(dst => dst.ApplicationPanSequenceNumber, opt => opt.MapFrom(src => src.AuthorisationRequest.ApplicationPanSequenceNumber))
                .ForMember(dst => dst.ApplicationPan, opt => opt.MapFrom(src => src.AuthorisationRequest.ApplicationPan))
                .ForMember(dst => dst.ApplicationTransactionCounter, opt => opt.MapFrom(src => src.AuthorisationRequest.ApplicationTransactionCounter))
                .ForMember(dst => dst.AsrpData, opt => opt.Ignore()) // unversioned unknown                
                .ForMember(dst => dst.AuthorisationCode, opt => opt.MapFrom(src => src.AuthorisationRequest.AuthorisationCode))
                .ForMember(dst => dst.AuthorisationMessageReasonCode, opt => opt.Ignore()) // versioned 0501 AuthorisationRequest does not provide AuthorisationMessageReasonCode
                .ForMember(dst => dst.AutomatedAddressVerification, opt => opt.MapFrom(src => src.AuthorisationRequest.AutomatedAddressVerification))
                .ForMember(dst => dst.CardVerificationCode2, opt => opt.MapFrom(src => src.AuthorisationRequest.CardVerificationCode2))
                .ForMember(dst => dst.ContactlessCustomerExclusiveData, opt => opt.Ignore()) // versioned 0501 AuthorisationRequest does not provide ContactlessCustomerExclusiveData
                .ForMember(dst => dst.ContactlessFormFactorIndicator, opt => opt.Ignore()) // versioned 0501 AuthorisationRequest does not provide ContactlessFormFactorIndicator
                .ForMember(dst => dst.ContactlessKernelId, opt => opt.Ignore()) // versioned 0501 AuthorisationRequest does not provide ContactlessKernelId
                .ForMember(dst => dst.ContactlessTerminalCapabilities, opt => opt.Ignore()) // versioned 0501 AuthorisationRequest does not provide ContactlessTerminalCapabilities
                .ForMember(dst => dst.ContactlessThirdPartyData, opt => opt.Ignore()) // versioned 0501 AuthorisationRequest does not provide ContactlessThirdPartyData
                .ForMember(dst => dst.CryptogramInformationData, opt => opt.MapFrom(src => src.AuthorisationRequest.CryptogramInformationData))
                .ForMember(dst => dst.CustomerData, opt => opt.Ignore()) // versioned 0501 AuthorisationRequest does not provide CustomerData
                .ForMember(dst => dst.CardholderVerificationMethodResults, opt => opt.MapFrom(src => src.AuthorisationRequest.CardholderVerificationMethodResults))
                .ForMember(dst => dst.DeferredTransactionDateTime, opt => opt.Ignore())  // versioned 0501 AuthorisationRequest does not provide DeferredTransactionDateTime
                .ForMember(dst => dst.DeferredTransactionSequenceCounter, opt => opt.Ignore()) // versioned 0501 AuthorisationRequest does not provide DeferredTransactionSequenceCounter
                .ForMember(dst => dst.DSTransactionId, opt => opt.Ignore()) // versioned 0501 AuthorisationRequest does not provide DSTransactionId
                .ForMember(dst => dst.EncipheredPin, opt => opt.MapFrom(src => src.AuthorisationRequest.EncipheredPin))
                .ForMember(dst => dst.InstallmentFlag, opt => opt.Ignore()) // versioned 0501 AuthorisationRequest does not provide InstallmentFlag
                .ForMember(dst => dst.IssuerApplicationData, opt => opt.MapFrom(src => src.AuthorisationRequest.IssuerApplicationData))
                .ForMember(dst => dst.IsDeferred, opt => opt.Ignore()) // versioned 0501 AuthorisationRequest does not provide IsDeferred
                .ForMember(dst => dst.NewEncipheredPin, opt => opt.Ignore()) // versioned 0501 AuthorisationRequest does not provide NewEncipheredPin
                .ForMember(dst => dst.OriginalSchemeTransactionIdentifier, opt => opt.Ignore()) // versioned 0501 AuthorisationRequest does not provide OriginalSchemeTransactionIdentifier
                .ForMember(dst => dst.OriginalTransactionReferenceNumber, opt => opt.Ignore()) // versioned 0501 AuthorisationRequest does not provide OriginalTransactionReferenceNumber
                .ForMember(dst => dst.PartialApprovalFlag, opt => opt.Ignore()) // versioned 0501 AuthorisationRequest does not provide PartialApprovalFlag
                .ForMember(dst => dst.PaymentAccountReference, opt => opt.Ignore()) // versioned 0501 AuthorisationRequest does not provide PaymentAccountReference
                .ForMember(dst => dst.PetrolPosdData, opt => opt.Ignore()) // versioned 0501 AuthorisationRequest does not provide PetrolPosdData
                .ForMember(dst => dst.PosEntryMode, opt => opt.MapFrom(src => src.AuthorisationRequest.PosEntryMode))
                .ForMember(dst => dst.ScaExemptionIndicator, opt => opt.Ignore()) // versioned 0501 AuthorisationRequest does not provide ScaExemptionIndicator
                .ForMember(dst => dst.ServiceCode, opt => opt.MapFrom(src => src.AuthorisationRequest.ServiceCode))
                .ForMember(dst => dst.SessionKeyCryptogram, opt => opt.Ignore()) // versioned 0501 AuthorisationRequest does not provide SessionKeyCryptogram
                .ForMember(dst => dst.RestrictionsPerAid, opt => opt.Ignore()) // versioned 0501 AuthorisationRequest does not provide RestrictionsPerAid
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.AuthorisationRequest.TerminalId))
                .ForMember(dst => dst.TerminalVerificationResults, opt => opt.MapFrom(src => src.AuthorisationRequest.TerminalVerificationResults))
                .ForMember(dst => dst.TokenCryptogram, opt => opt.Ignore()) // versioned 0501 AuthorisationRequest does not provide TokenCryptogram
                .ForMember(dst => dst.TokenRequestorId, opt => opt.Ignore()) // versioned 0501 AuthorisationRequest does not provide TokenRequestorId
                .ForMember(dst => dst.Track2Data, opt => opt.MapFrom(src => src.AuthorisationRequest.Track2Data))
                .ForMember(dst => dst.Track2EquivalentData, opt => opt.MapFrom(src => src.AuthorisationRequest.Track2EquivalentData))
                .ForMember(dst => dst.Track3Data, opt => opt.MapFrom(src => src.AuthorisationRequest.Track3Data))
                .ForMember(dst => dst.TransactionDateTime, opt => opt.MapFrom(src => ep2DateTimeConverter.Convert(src.AuthorisationRequest.TransactionDate, src.AuthorisationRequest.TransactionTime))) // date - time, combine
                .ForMember(dst => dst.TransactionReasonCode, opt => opt.Ignore())  // versioned 0501 AuthorisationRequest does not provide TransactionReasonCode
                .ForMember(dst => dst.TransactionReferenceNumber, opt => opt.MapFrom(src => src.AuthorisationRequest.TransactionReferenceNumber))
                .ForMember(dst => dst.TransactionSequenceCounter, opt => opt.MapFrom(src => src.AuthorisationRequest.TransactionSequenceCounter))
                .ForMember(dst => dst.TransactionTypeExtension, opt => opt.MapFrom(src => src.AuthorisationRequest.TransactionTypeExtension))
                .ForMember(dst => dst.UnpredictableNumber, opt => opt.MapFrom(src => src.AuthorisationRequest.UnpredictableNumber))
                .ForMember(dst => dst.Wallet, opt => opt.Ignore()) // unversioned unknown
                .ForMember(dst => dst.OriginalDataElements, opt => opt.MapFrom(src => src.AuthorisationRequest.OriginalDataElements))
                .ForMember(dst => dst.OriginalTransactionSequenceCounter, opt => opt.Ignore()) // versioned 0501 AuthorisationRequest does not provide OriginalTransactionSequenceCounter
                .ForMember(dst => dst.ApplicationExpirationDate, opt => opt.MapFrom(src => src.AuthorisationRequest.ApplicationExpirationDate))
                .ForMember(dst => dst.AmericanExpressVerificationValue, opt => opt.Ignore()) // versioned 0501 AuthorisationRequest does not provide AmericanExpressVerificationValue
                .ForMember(dst => dst.CardholderAuthenticationAttempt, opt => opt.Ignore()) // versioned 0501 AuthorisationRequest does not provide CardholderAuthenticationAttempt
                .ForMember(dst => dst.CardholderAuthenticationVerificationValue, opt => opt.MapFrom(src => src.AuthorisationRequest.CardholderAuthenticationVerificationValue))
                .ForMember(dst => dst.XID, opt => opt.MapFrom(src => src.AuthorisationRequest.XID))
                .ForMember(dst => dst.InAppFlag, opt => opt.Ignore()) // versioned 0501 AuthorisationRequest does not provide InAppFlag
                .ForMember(dst => dst.WalletProvider, opt => opt.Ignore()) // versioned 0501 AuthorisationRequest does not provide WalletProvider
                .ForMember(dst => dst.PosTerminalLocation, opt => opt.Ignore()) // versioned 0501 AuthorisationRequest does not provide PosTerminalLocation
                .ForMember(dst => dst.ElectronicCommerceIndicator, opt => opt.MapFrom(src => src.AuthorisationRequest.ElectronicCommerceIndicator))
                .ForMember(dst => dst.UniversalCardholderAuthenticationField, opt => opt.MapFrom(src => src.AuthorisationRequest.UniversalCardholderAuthenticationField))
                .ForMember(dst => dst.ECommerceCardNumber, opt => opt.MapFrom(src => src.AuthorisationRequest.ECommerceCardNumber))
                .ForMember(dst => dst.ECommerceChallenge, opt => opt.MapFrom(src => src.AuthorisationRequest.ECommerceChallenge))
                .ForMember(dst => dst.ECommerceOneTimePassword, opt => opt.MapFrom(src => src.AuthorisationRequest.ECommerceOneTimePassword))
                .ForMember(dst => dst.PartialPurchaseCounter, opt => opt.Ignore()) // versioned 0501 AuthorisationRequest does not provide PartialPurchaseCounter
                .ForMember(dst => dst.PartialPurchaseFinalFlag, opt => opt.Ignore()) // versioned 0501 AuthorisationRequest does not provide PartialPurchaseFinalFlag
                .ForMember(dst => dst.Version3DSecure, opt => opt.Ignore()); // versioned 0501 AuthorisationRequest does not provide Version3DSecure

            // Builds the unversioned-to-versioned map for the outer message. The whole unversioned
            // request is passed as the source of the nested AuthorisationRequest, so the field
            // mapping happens in the map defined below; removing that map leaves the nested
            // element without a configuration to map from. ParentContainer is ignored because the
            // unversioned model has no counterpart for it. Ep2Extensions on the outer message must
            // stay ignored rather than mapped from the source, as the existing comment warns, so
            // that the unversioned extensions are not written into the versioned extension
            // element.
            mapperCfg.CreateMap<Unversioned.Messages.FE.AuthorisationRequest, Versioned._0501.Messages.FE.AuthorisationRequestMessage>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore()) // don't mix up with versioned.ep2extesionelement, do NOT use opt.MapFrom 
                .ForMember(dst => dst.AuthorisationRequest, opt => opt.MapFrom(src => src));

            // Fills the nested versioned request. Members that are not listed are matched by name.
            // TransactionCurrencyCode is read through AmountAuthorised.CurrencyCode, so the
            // currency is always taken from the amount and no separate currency field is
            // consulted. The single TransactionDateTime is split into this version's separate date
            // and time fields by the same converter that combines them in the other direction;
            // changing one conversion without the other breaks round trips of the timestamp.
            mapperCfg.CreateMap<Unversioned.Messages.FE.AuthorisationRequest, Versioned._0501.Messages.FE.AuthorisationRequest>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.AutomatedAddressVerification, opt => opt.MapFrom(src => src.AutomatedAddressVerification))
                .ForMember(dst => dst.TransactionCurrencyCode, opt => opt.MapFrom(src => src.AmountAuthorised.CurrencyCode))
                .ForMember(dst => dst.TransactionDate, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime)))
                .ForMember(dst => dst.TransactionTime, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime)));
        }
    }
}
