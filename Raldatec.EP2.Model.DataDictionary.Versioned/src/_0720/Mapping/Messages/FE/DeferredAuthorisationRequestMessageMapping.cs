/*
 * Registers AutoMapper maps that move an authorisation request between the nested deferred message
 * and the flat unversioned AuthorisationRequest, in both directions. The forward map reaches into
 * DeferredAuthorisationRequest and its DeferredDataElements and flattens them into one object. It
 * joins separate date and time fields through the converter, scales the amount by the currency's
 * decimal digits, and marks the result as deferred. The reverse direction uses three chained maps:
 * the message map feeds the whole flat request to the DeferredAuthorisationRequest map, which
 * feeds it again to the DeferredDataElements map. Each level then splits the flat fields back out,
 * and the converter is captured by lambdas that run whenever a mapping runs.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Converter;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Messages.FE
{
    using Unversioned = Raldatec.EP2.Model.DataDictionary.Unversioned;
    using Container = Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container;
    /// <summary>
    /// Holds no state of its own; everything it sets up lives in the configuration passed to
    /// CreateMap.
    /// </summary>
    public static class DeferredAuthorisationRequestMessageMapping
    {
        /// <summary>
        /// Must run on the configuration before a mapper is built from it. The converter is not
        /// called here; the lambdas keep it and call it on every mapping, so it has to stay usable
        /// for the mapper's whole lifetime.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
        {
            // Every destination member is named below, either with a source path or with Ignore.
            // Ignored members are not written by this map and keep whatever value the destination
            // object already holds.
            mapperCfg.CreateMap<DeferredAuthorisationRequestMessage, Unversioned.Messages.FE.AuthorisationRequest>()
                .ForMember(dst => dst.Ep2SpecVersion, opt =>
                {
                    // Only this value and the deferred flag do not come from the nested
                    // DeferredAuthorisationRequest. The version is read from the outer message
                    // itself.
                    opt.MapFrom(src => src.Ep2SpecVersion);
                })
                .ForMember(dst => dst.MessageNumber, opt =>
                {
                    // MessageNumber, Ep2Extensions, AcquirerId, TerminalId and the outer date,
                    // time and counter are read from the request level. All remaining values are
                    // read one level deeper, from DeferredDataElements.
                    opt.MapFrom(src => src.DeferredAuthorisationRequest.MessageNumber);
                })
                .ForMember(dst => dst.Ep2Extensions, opt =>
                {
                    opt.MapFrom(src => src.DeferredAuthorisationRequest.Ep2Extensions);
                })
            .ForMember(dst => dst.AcquirerId, opt =>
            {
                opt.MapFrom(src => src.DeferredAuthorisationRequest.AcquirerId);
            })
             .ForMember(dst => dst.AdditionalInfo, opt =>
             {
                 // The deferred message supplies nothing for this member, so it is skipped, like
                 // every Ignore entry below.
                 opt.Ignore();
             })
             .ForMember(dst => dst.AmountAuthorised, opt =>
             {
                 // The conditional means that with no amount the result is null and the currency
                 // table is never queried. With an amount of 1250 and a currency whose
                 // DecimalDigits is 2, AmountConverter.Convert receives 1250, the currency code
                 // and 2 cast to byte?. The currency lookup uses the same TransactionCurrencyCode
                 // that is passed as the second argument.
                 opt.MapFrom(src => src.DeferredAuthorisationRequest.DeferredDataElements.AmountAuthorised.HasValue ? AmountConverter.Convert(src.DeferredAuthorisationRequest.DeferredDataElements.AmountAuthorised,
                         src.DeferredAuthorisationRequest.DeferredDataElements.TransactionCurrencyCode, (byte?)Raldatec.Common.AmountLibrary.Resources.CurrencyTable.GetCurrency(src.DeferredAuthorisationRequest.DeferredDataElements.TransactionCurrencyCode).DecimalDigits) : null);
             })
             .ForMember(dst => dst.AmountOther, opt =>
                {
                    opt.Ignore();
                })
             .ForMember(dst => dst.ApplicationCryptogram, opt =>
             {
                 opt.MapFrom(src => src.DeferredAuthorisationRequest.DeferredDataElements.ApplicationCryptogram);
             })
             .ForMember(dst => dst.ApplicationEffectiveDate, opt =>
             {
                 opt.MapFrom(src => src.DeferredAuthorisationRequest.DeferredDataElements.ApplicationEffectiveDate);
             })
             .ForMember(dst => dst.Aid, opt =>
             {
                 opt.MapFrom(src => src.DeferredAuthorisationRequest.DeferredDataElements.Aid);
             })
             .ForMember(dst => dst.ApplicationInterchangeProfile, opt =>
             {
                 opt.MapFrom(src => src.DeferredAuthorisationRequest.DeferredDataElements.ApplicationInterchangeProfile);
             })
             .ForMember(dst => dst.ApplicationPanSequenceNumber, opt =>
             {
                 opt.MapFrom(src => src.DeferredAuthorisationRequest.DeferredDataElements.ApplicationPanSequenceNumber);
             })
             .ForMember(dst => dst.ApplicationPan, opt =>
             {
                 // The primary account number is not mapped. Card identity in this direction comes
                 // only from Track2EquivalentData and ApplicationPanSequenceNumber.
                 opt.Ignore();
             })
             .ForMember(dst => dst.ApplicationTransactionCounter, opt =>
             {
                 opt.MapFrom(src => src.DeferredAuthorisationRequest.DeferredDataElements.ApplicationTransactionCounter);
             })
             .ForMember(dst => dst.AsrpData, opt =>
             {
                 opt.Ignore();
             })
             .ForMember(dst => dst.AuthorisationCode, opt =>
             {
                 opt.Ignore();
             })
             .ForMember(dst => dst.AuthorisationMessageReasonCode, opt =>
             {
                 opt.Ignore();
             })
             .ForMember(dst => dst.AutomatedAddressVerification, opt =>
             {
                 opt.Ignore();
             })
             .ForMember(dst => dst.CardVerificationCode2, opt =>
             {
                 opt.Ignore();
             })
             .ForMember(dst => dst.ContactlessCustomerExclusiveData, opt =>
             {
                 opt.MapFrom(src => src.DeferredAuthorisationRequest.DeferredDataElements.ContactlessCustomerExclusiveData);
             })
             .ForMember(dst => dst.ContactlessFormFactorIndicator, opt =>
             {
                 opt.MapFrom(src => src.DeferredAuthorisationRequest.DeferredDataElements.ContactlessFormFactorIndicator);
             })
             .ForMember(dst => dst.ContactlessKernelId, opt =>
             {
                 opt.MapFrom(src => src.DeferredAuthorisationRequest.DeferredDataElements.ContactlessKernelId);
             })
             .ForMember(dst => dst.ContactlessTerminalCapabilities, opt =>
             {
                 opt.MapFrom(src => src.DeferredAuthorisationRequest.DeferredDataElements.ContactlessTerminalCapabilities);
             })
             .ForMember(dst => dst.ContactlessThirdPartyData, opt =>
             {
                 opt.MapFrom(src => src.DeferredAuthorisationRequest.DeferredDataElements.ContactlessThirdPartyData);
             })
             .ForMember(dst => dst.CryptogramInformationData, opt =>
             {
                 opt.MapFrom(src => src.DeferredAuthorisationRequest.DeferredDataElements.CryptogramInformationData);
             })
             .ForMember(dst => dst.CustomerData, opt =>
             {
                 opt.MapFrom(src => src.DeferredAuthorisationRequest.DeferredDataElements.CustomerData);
             })
             .ForMember(dst => dst.CardholderVerificationMethodResults, opt =>
             {
                 opt.MapFrom(src => src.DeferredAuthorisationRequest.DeferredDataElements.CardholderVerificationMethodResults);
             })
             .ForMember(dst => dst.DeferredTransactionDateTime, opt =>
             {
                 // This is the date and time of the deferred transaction, built from the date and
                 // time inside DeferredDataElements. It is distinct from TransactionDateTime,
                 // which is built from the request level. The reverse map at 373 and 377 splits
                 // this value back into the inner pair.
                 opt.MapFrom(src => ep2DateTimeConverter.Convert(src.DeferredAuthorisationRequest.DeferredDataElements.TransactionDate, src.DeferredAuthorisationRequest.DeferredDataElements.TransactionTime));
             })
             .ForMember(dst => dst.DeferredTransactionSequenceCounter, opt =>
             {
                 // The inner counter becomes DeferredTransactionSequenceCounter, while the
                 // request-level counter becomes TransactionSequenceCounter at 244. The reverse
                 // maps at 385 and 359 keep this pairing, so the two must not be swapped.
                 opt.MapFrom(src => src.DeferredAuthorisationRequest.DeferredDataElements.TransactionSequenceCounter);
             })
             .ForMember(dst => dst.DSTransactionId, opt =>
             {
                 opt.Ignore();
             })
             .ForMember(dst => dst.EncipheredPin, opt =>
             {
                 opt.Ignore();
             })
             .ForMember(dst => dst.InstallmentFlag, opt =>
             {
                 opt.Ignore();
             })
             .ForMember(dst => dst.IsDeferred, opt =>
             {
                // A constant, not read from the source. Any message mapped through here is flagged
                // as deferred, whatever it contains.
                opt.MapFrom(src => true);
             })
             .ForMember(dst => dst.IssuerApplicationData, opt =>
             {
                 opt.MapFrom(src => src.DeferredAuthorisationRequest.DeferredDataElements.IssuerApplicationData);
             })
             .ForMember(dst => dst.NewEncipheredPin, opt =>
             {
                 opt.Ignore();
             })
             .ForMember(dst => dst.OriginalSchemeTransactionIdentifier, opt =>
             {
                 opt.Ignore();
             })
             .ForMember(dst => dst.OriginalTransactionReferenceNumber, opt =>
             {
                 opt.Ignore();
             })
             .ForMember(dst => dst.OriginalTransactionSequenceCounter, opt =>
             {
                 opt.Ignore();
             })
             .ForMember(dst => dst.PartialApprovalFlag, opt =>
             {
                 opt.Ignore();
             })
             .ForMember(dst => dst.PaymentAccountReference, opt =>
             {
                 opt.MapFrom(src => src.DeferredAuthorisationRequest.DeferredDataElements.PaymentAccountReference);
             })
             .ForMember(dst => dst.PetrolPosdData, opt =>
             {
                 opt.Ignore();
             })
             .ForMember(dst => dst.PosEntryMode, opt =>
             {
                 opt.MapFrom(src => src.DeferredAuthorisationRequest.DeferredDataElements.PosEntryMode);
             })
             .ForMember(dst => dst.ScaExemptionIndicator, opt =>
             {
                 opt.Ignore();
             })
             .ForMember(dst => dst.ServiceCode, opt =>
             {
                 opt.Ignore();
             })
             .ForMember(dst => dst.SessionKeyCryptogram, opt =>
             {
                 opt.MapFrom(src => src.DeferredAuthorisationRequest.DeferredDataElements.SessionKeyCryptogram);
             })
            .ForMember(dst => dst.RestrictionsPerAid, opt =>
             {
                 opt.Ignore();
             })
             .ForMember(dst => dst.TerminalId, opt =>
             {
                 // Read from the request level, not from DeferredDataElements. The reverse nested
                 // map fills it back by matching the name.
                 opt.MapFrom(src => src.DeferredAuthorisationRequest.TerminalId);
             })
             .ForMember(dst => dst.TerminalVerificationResults, opt =>
             {
                 opt.MapFrom(src => src.DeferredAuthorisationRequest.DeferredDataElements.TerminalVerificationResults);
             })
             .ForMember(dst => dst.TokenCryptogram, opt =>
             {
                 opt.Ignore();
             })
             .ForMember(dst => dst.TokenRequestorId, opt =>
             {
                 opt.Ignore();
             })
             .ForMember(dst => dst.Track2Data, opt =>
             {
                 opt.Ignore();
             })
             .ForMember(dst => dst.Track2EquivalentData, opt =>
             {
                 // Only the equivalent data carried in the deferred elements is mapped. Raw
                 // Track2Data and Track3Data stay ignored.
                 opt.MapFrom(src => src.DeferredAuthorisationRequest.DeferredDataElements.Track2EquivalentData);
             })
             .ForMember(dst => dst.Track3Data, opt =>
             {
                 opt.Ignore();
             })
             .ForMember(dst => dst.TransactionDateTime, opt =>
             {
                 // Built from the request-level date and time pair. The map at 340 splits it back
                 // into that pair with ConvertToEp2Date and ConvertToEp2Time.
                 opt.MapFrom(src => ep2DateTimeConverter.Convert(src.DeferredAuthorisationRequest.TransactionDate, src.DeferredAuthorisationRequest.TransactionTime));
             })
             .ForMember(dst => dst.TransactionReasonCode, opt =>
             {
                 // Comes from the inner elements and goes back there at 381.
                 opt.MapFrom(src => src.DeferredAuthorisationRequest.DeferredDataElements.TransactionReasonCode);
             })
             .ForMember(dst => dst.TransactionReferenceNumber, opt =>
             {
                 opt.Ignore();
             })
             .ForMember(dst => dst.TransactionSequenceCounter, opt =>
             {
                 opt.MapFrom(src => src.DeferredAuthorisationRequest.TransactionSequenceCounter);
             })
             .ForMember(dst => dst.TransactionTypeExtension, opt =>
             {
                 opt.MapFrom(src => src.DeferredAuthorisationRequest.DeferredDataElements.TransactionTypeExtension);
             })
             .ForMember(dst => dst.UnpredictableNumber, opt =>
             {
                 opt.MapFrom(src => src.DeferredAuthorisationRequest.DeferredDataElements.UnpredictableNumber);
             })
             .ForMember(dst => dst.Wallet, opt =>
             {
                 opt.MapFrom(src => src.DeferredAuthorisationRequest.DeferredDataElements.Wallet);
             })
             .ForMember(dst => dst.OriginalDataElements, opt =>
                {
                    opt.Ignore();
                })
            .ForMember(dst => dst.ApplicationExpirationDate, opt =>
            {
                opt.Ignore();
            })
            .ForMember(dst => dst.AmericanExpressVerificationValue, opt =>
            {
                opt.Ignore();
            })
            .ForMember(dst => dst.CardholderAuthenticationAttempt, opt =>
            {
                opt.Ignore();
            })
            .ForMember(dst => dst.CardholderAuthenticationVerificationValue, opt =>
            {
                opt.Ignore();
            })
            .ForMember(dst => dst.XID, opt =>
            {
                opt.Ignore();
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
            .ForMember(dst => dst.ElectronicCommerceIndicator, opt =>
            {
                opt.Ignore();
            })
            .ForMember(dst => dst.UniversalCardholderAuthenticationField, opt =>
            {
                opt.Ignore();
            })
            .ForMember(dst => dst.ECommerceCardNumber, opt =>
            {
                opt.Ignore();
            })
            .ForMember(dst => dst.ECommerceChallenge, opt =>
            {
                opt.Ignore();
            })
            .ForMember(dst => dst.ECommerceOneTimePassword, opt =>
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
            .ForMember(dst => dst.Version3DSecure, opt =>
            {
                opt.Ignore();
            });
            // Reverse of the map above. Members not named here, such as Ep2SpecVersion, are filled
            // by AutoMapper's default matching of same-named members. Ep2Extensions is skipped at
            // this outer level, while the forward map reads it from the nested request.
            mapperCfg.CreateMap<Unversioned.Messages.FE.AuthorisationRequest, DeferredAuthorisationRequestMessage>()
               .ForMember(dst => dst.ParentContainer, opt =>
               {
                   opt.Ignore();
               })
            .ForMember(dst => dst.Ep2Extensions, opt =>
            {
                opt.Ignore();
            })
            .ForMember(dst => dst.DeferredAuthorisationRequest, opt =>
            {
                // Handing the whole source object on makes AutoMapper build the nested request
                // with the map registered at 340. Without that map, this member could not be
                // produced from an AuthorisationRequest.
                opt.MapFrom(src => src);
            });

            // Builds the middle level. MessageNumber, AcquirerId and TerminalId are not named, so
            // they are filled by matching names. Only members whose source differs in name or
            // shape are listed.
            mapperCfg.CreateMap<Unversioned.Messages.FE.AuthorisationRequest, DeferredAuthorisationRequest>()
                .ForMember(dst => dst.ParentContainer, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.DeferredDataElements, opt =>
                {
                    // Passing the whole source again hands it to the map at 362, so one flat
                    // request fills both the middle and inner levels.
                    opt.MapFrom(src => src);
                })
                .ForMember(dst => dst.TransactionDate, opt =>
                {
                    // Splits TransactionDateTime into the separate date field. The time part is
                    // split out on the next mapping, so both fields come from the same instant.
                    opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime));
                })
                .ForMember(dst => dst.TransactionTime, opt =>
                {
                    opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime));
                })
                .ForMember(dst => dst.TransactionSequenceCounter, opt =>
                {
                    // Carries the request-level counter back to the request level, mirroring 244.
                    opt.MapFrom(src => src.TransactionSequenceCounter);
                });

            // Builds the innermost level. Members with the same names on both sides are matched by
            // name, and only the members below need explicit sources.
            mapperCfg.CreateMap<Unversioned.Messages.FE.AuthorisationRequest, Container.DeferredDataElements>()
                .ForMember(dst => dst.ParentContainer, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(dst => dst.TransactionCurrencyCode, opt =>
                {
                    // The currency code is recovered from the amount object. The forward map reads
                    // it from this field to choose the decimal digits, so the two sides have to
                    // agree.
                    opt.MapFrom(src => src.AmountAuthorised.CurrencyCode);
                })
                .ForMember(dst => dst.TransactionDate, opt =>
                {
                    // Uses DeferredTransactionDateTime, not TransactionDateTime, so the inner date
                    // and time get the deferred instant that the forward map built at 128.
                    opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.DeferredTransactionDateTime));
                })
                .ForMember(dst => dst.TransactionTime, opt =>
                {
                    opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.DeferredTransactionDateTime));
                })
                .ForMember(dst => dst.TransactionReasonCode, opt =>
                {
                   opt.MapFrom(src => src.TransactionReasonCode);
                })
                .ForMember(dst => dst.TransactionSequenceCounter, opt =>
                {
                    // Puts the deferred counter into the inner TransactionSequenceCounter. The
                    // same-named request-level counter was already handled at 359.
                    opt.MapFrom(src => src.DeferredTransactionSequenceCounter);
                });
        }
    }
}
