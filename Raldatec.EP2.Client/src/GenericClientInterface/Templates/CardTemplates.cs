namespace Raldatec.EP2.Client.GenericClientInterface.Templates
{
    using System;

    using Raldatec.EMV.Common;
    using Raldatec.EP2.Client.GenericClientInterface.Types.Card;
    using Raldatec.EP2.Model.DataDictionary.Unversioned;
    using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

    /// <summary>
    /// This class offers functionality to create typicial usable cards for testing purposes. This is the same as if you would create the <see cref="Card"/> object itself 
    /// but generates the fields with a default parameter. You can alter the fields later on if you want a more specific object.
    /// </summary>
    public static class CardTemplates
    {
        /// <summary>
        /// Gets the default derivation key index.
        /// </summary>
        public const byte DefaultDerivationKeyIndex = 00;

        /// <summary>
        /// Creates a new <see cref="MagstripeCard"/> with default fields. The service code is unimportant and 00101 has therefore the best chance to work in
        /// most situtations.
        /// </summary>
        /// <param name="cardId">card Id</param>
        /// <param name="aid">Aid</param>
        /// <returns>config data</returns>
        public static MagstripeCard MagstripePinOnline(Guid cardId, string aid)
        {
            // Each call returns a new card object, so callers can change its fields without
            // affecting other templates. The existing summary mentions the service code 00101, but
            // this card is built with ServiceCode 100. The PIN is fixed at "123456" and the CVM
            // result at online PIN with an unknown outcome.
            return new MagstripeCard
                   {
                       Aid = aid,
                       CardId = cardId,
                       CvmResults = CvmResultsTemplates.CvmResultOnlinePinUnknown(),
                       Pin = "123456",
                       ServiceCode = 100,
                       TerminalVerificationResults = TerminalVerificationResults.UnabelToPerformCardholderVerification.ToByteArray(),
                       Track2 = "51001234567890121D1608201000009020009F"
                   };
        }

        /// <summary>
        /// Creates a new <see cref="MagstripeCard"/> with define fields set to be authorized offline.
        /// </summary>
        /// <param name="cardId">card Id</param>
        /// <param name="aid">Aid</param>
        /// <returns>config data</returns>
        public static MagstripeCard MagstripeOffline(Guid cardId, string aid)
        {
            // AuthoriseOffline is true while IsOfflineApproved is false, so this card asks for
            // offline authorisation without being pre-approved. The CVM result is "no CVM", and
            // the terminal verification results are empty, unlike the online PIN variants.
            return new MagstripeCard
                   {
                       Aid = aid,
                       AuthoriseOffline = true,
                       CardId = cardId,
                       CvmResults = CvmResultsTemplates.CvmResultNoCvmUnknown(),
                       IsOfflineApproved = false,
                       Pin = "123456",
                       ServiceCode = 101,
                       TerminalVerificationResults = TerminalVerificationResults.None.ToByteArray(),
                       Track2 = "51001234567890121D1608201000009020009F"
                   };
        }

        /// <summary>
        /// Creates a new <see cref="MagstripeContactlessCard"/> with default fields. The service code is unimportant and 00101 has therefore the best chance to work in
        /// most situtations.
        /// </summary>
        /// <param name="cardId">card Id</param>
        /// <param name="aid">Aid</param>
        /// <returns>config data</returns>
        public static MagstripeContactlessCard MagstripeContactlessPinOnline(Guid cardId, string aid)
        {
            // This has the same values as MagstripePinOnline but builds a
            // MagstripeContactlessCard. Keep the two in step if one of them changes.
            return new MagstripeContactlessCard
                   {
                       Aid = aid,
                       CardId = cardId,
                       CvmResults = CvmResultsTemplates.CvmResultOnlinePinUnknown(),
                       Pin = "123456",
                       ServiceCode = 100,
                       TerminalVerificationResults = TerminalVerificationResults.UnabelToPerformCardholderVerification.ToByteArray(),
                       Track2 = "51001234567890121D1608201000009020009F"
                   };
        }

        /// <summary>
        /// Creates a new <see cref="MagstripeCard"/> with default fields. CvmResults are set to signature. 
        /// </summary>
        /// <param name="cardId">card Id</param>
        /// <param name="aid">Aid</param>
        /// <returns>config data</returns>
        public static MagstripeCard MagstripeSignature(Guid cardId, string aid)
        {
            // Pin is explicitly null because a signature card carries no PIN. The CVM result is
            // paper signature, which is the only thing separating it from the other magstripe
            // templates.
            return new MagstripeCard
                   {
                       Aid = aid,
                       CardId = cardId,
                       CvmResults = CvmResultsTemplates.CvmResultSignatureUnknown(),
                       Pin = null,
                       ServiceCode = 101,
                       TerminalVerificationResults = TerminalVerificationResults.None.ToByteArray(),
                       Track2 = "51001234567890121D1608201000009020009F"
                   };
        }

        /// <summary>
        /// Creates a new <see cref="ECommerceCard"/> with default fields. The service code is unimportant and 00101 has therefore the best chance to work in
        /// most situtations.
        /// </summary>
        /// <param name="cardId">card Id</param>
        /// <param name="aid">Aid</param>
        /// <returns>config data</returns>
        public static ECommerceCard ECommerceCard(Guid cardId, string aid)
        {
            // The expiry date is always the first of January of next year, taken from the local
            // clock when the call is made. A card built now therefore stays unexpired for at least
            // a day and at most a year.
            return new ECommerceCard()
                   {
                       Aid = aid,
                       ApplicationExpiryDate = new ExpirationDate { Day = 1, Month = 1, Year = (short)(DateTime.Now.Year + 1) },
                       CardId = cardId,
                       Cvc2 = "123",
                       CvmResults = CvmResultsTemplates.CvmResultNoCvmUnknown(),
                       Pan = "51001234567890121"
                   };
        }

        /// <summary>
        /// Creates a new <see cref="ECommerceCard"/> with default fields. The service code is unimportant and 00101 has therefore the best chance to work in
        /// most situtations.
        /// </summary>
        /// <param name="cardId">card Id</param>
        /// <param name="aid">Aid</param>
        /// <returns>config data</returns>
        public static ECommerceCard ECommerceCardWithWallet(Guid cardId, string aid)
        {
            // This matches ECommerceCard except for a Wallet whose type is "WT1". Any other
            // difference between the two should be kept deliberate.
            return new ECommerceCard()
                   {
                       Aid = aid,
                       ApplicationExpiryDate = new ExpirationDate { Day = 1, Month = 1, Year = (short)(DateTime.Now.Year + 1) },
                       CardId = cardId,
                       Cvc2 = "123",
                       CvmResults = CvmResultsTemplates.CvmResultNoCvmUnknown(),
                       Pan = "51001234567890121",
                       Wallet = new Wallet
                                { WalletType = "WT1" }
                   };
        }

        /// <summary>
        /// Creates a new <see cref="ECommerceCard"/> with automated address verification fields filled. 
        /// </summary>
        /// <param name="cardId">card Id</param>
        /// <param name="aid">Aid</param>
        /// <returns>config data</returns>
        public static ECommerceCard ECommerceCardWithAutomatedAddressVerification(Guid cardId, string aid)
        {
            // This matches ECommerceCard, plus a fixed cardholder address and postal code for the
            // automated address verification path.
            return new ECommerceCard()
                   {
                       Aid = aid,
                       ApplicationExpiryDate = new ExpirationDate { Day = 1, Month = 1, Year = (short)(DateTime.Now.Year + 1) },
                       CardId = cardId,
                       Cvc2 = "123",
                       CvmResults = CvmResultsTemplates.CvmResultNoCvmUnknown(),
                       Pan = "51001234567890121",
                       AutomatedAddressVerification = new AutomatedAddressVerification
                                                      {
                                                          CardholderAddress = "Sample Street 1",
                                                          CardholderPostalCode = "8005"
                                                      }
                   };
        }

        /// <summary>
        /// Creates a new <see cref="ECommerceCard"/> with default field filled for the "american express safe key" access scenario.
        /// </summary>
        /// <param name="cardId">card Id</param>
        /// <param name="aid">Aid</param>
        /// <returns>config data</returns>
        public static ECommerceCard ECommerceCardElvibexSafeKey(Guid cardId, string aid)
        {
            // The declared return type is ECommerceCard, but the object is an
            // ECommerceElvibexSafeKeyCard. A caller needs a cast to reach
            // AmericanExpressVerificationValue or Xid after the call.
            return new ECommerceElvibexSafeKeyCard
                   {
                       Aid = aid,
                       ApplicationExpiryDate = new ExpirationDate { Day = 1, Month = 1, Year = (short)(DateTime.Now.Year + 1) },
                       CardId = cardId,
                       Cvc2 = "123",
                       CvmResults = CvmResultsTemplates.CvmResultNoCvmUnknown(),
                       Pan = "51001234567890121",
                       AmericanExpressVerificationValue = "abc123",
                       Xid = "xid"
                   };
        }
        
        /// <summary>
        /// Creates a new <see cref="ECommerceMasterCardCapCard"/> with default field filled for the "MasterCard Cap" access scenario.
        /// </summary>
        /// <param name="cardId">card Id</param>
        /// <param name="aid">Aid</param>
        /// <returns>config data</returns>
        public static ECommerceMasterCardCapCard ECommerceCardMastercardCap(Guid cardId, string aid)
        {
            // The card number goes into ECommerceCardNumber, not Pan. ECommerceChallenge and
            // ECommerceOneTimePassword are fixed values, so repeated calls produce identical
            // challenge data.
            return new ECommerceMasterCardCapCard()
                   {
                       Aid = aid,
                       ApplicationExpiryDate = new ExpirationDate { Day = 1, Month = 1, Year = (short)(DateTime.Now.Year + 1) },
                       CardId = cardId,
                       Cvc2 = "123",
                       CvmResults = CvmResultsTemplates.CvmResultNoCvmUnknown(),
                       ECommerceCardNumber = "51001234567890121",
                       ECommerceChallenge = 123456,
                       ECommerceOneTimePassword = "otp1"
                   };
        }
        /// <summary>
        /// Creates a new <see cref="ManualEntryCard"/> with default fields.
        /// </summary>
        /// <param name="cardId">card Id</param>
        /// <param name="aid">Aid</param>
        /// <returns>config data</returns>
        public static ManualEntryCard ManualEntryPinOnline(Guid cardId, string aid)
        {
            // A manual entry card has both a PAN with CVC2 and an online PIN, and its expiry date
            // is built the same way as the e-commerce cards.
            return new ManualEntryCard
                   {
                       Aid = aid,
                       ApplicationExpiryDate = new ExpirationDate { Day = 1, Month = 1, Year = (short)(DateTime.Now.Year + 1) },
                       CardId = cardId,
                       Cvc2 = "123",
                       CvmResults = CvmResultsTemplates.CvmResultOnlinePinUnknown(),
                       Pan = "51001234567890121",
                       Pin = "123456",
                       TerminalVerificationResults = TerminalVerificationResults.UnabelToPerformCardholderVerification.ToByteArray()
                   };
        }
        /// <summary>
        /// Gets the currently used default ICC Master Key whose length is only 16. The PAN length for this card is therefore limited to 32 digits.
        /// If a different Issuer Master Key should be used you can provide it an optional parameter when you call the 'Emv(Contact2|ContactLess|ContactLessC2|ContactLessC3)PinOnline' method.
        /// </summary>
        public static readonly byte[] DefaultImk = new byte[16];

        /// <summary>
        /// Creates a new <see cref="EmvContactCard"/> with default fields. The service code is unimportant and 00101 has therefore the best chance to work in
        /// most situtations.
        /// </summary>
        /// <param name="cardId">card Id</param>
        /// <param name="aid">Aid</param>
        /// <param name="imk">Optional: Issuer Master Key to use when calculating the card values. If this parameter is null the <see cref="DefaultImk"/> is used.</param>
        /// <param name="derivationKeyIndex">Optional: Choose the derivation key index you want to use to generate the MCK.</param>
        /// <returns>config data</returns>
        public static EmvContactCard EmvContactPinOnline(Guid cardId, string aid, byte[] imk = null, byte derivationKeyIndex = DefaultDerivationKeyIndex)
        {
            // The effective date is the first of January of last year, so the card is already
            // active at any time of year. ServiceCode is 200 here, not the 00101 the summary
            // mentions. TerminalVerificationResults is assigned as the enum value directly,
            // without the ToByteArray call the magstripe cards use. CheckOrDefaultImk throws
            // ArgumentException when imk is not 16 bytes long.
            return new EmvContactCard
                   {
                       Aid = aid,
                       ApplicationEffectiveDate = new ExpirationDate { Day = 1, Month = 1, Year = (short)(DateTime.Now.Year - 1) },
                       ApplicationInterchangeProfile = ApplicationInterchangeProfileTemplates.OdaAndIssuerAuthenticationAndTerminalRiskManagement(),
                       CardId = cardId,
                       DerivationKeyIndex = derivationKeyIndex,
                       CvmResults = CvmResultsTemplates.CvmResultOnlinePinUnknown(),
                       IssuerCountryCode = 756,
                       IssuerMasterKeyAc = CheckOrDefaultImk(imk),
                       PanSequenceNumber = 1,
                       Pin = "123456",
                       ServiceCode = 200,
                       TerminalVerificationResults = TerminalVerificationResults.UnabelToPerformCardholderVerification,
                       Track2EquivalentData = "51001234567890121D1608201000009020009F"
                   };
        }

        /// <summary>
        /// Creates a new <see cref="EmvContactCard"/> with default fields. The service code is unimportant and 00101 has therefore the best chance to work in
        /// most situtations.
        /// </summary>
        /// <param name="cardId">card Id</param>
        /// <param name="aid">Aid</param>
        /// <param name="imk">Optional: Issuer Master Key to use when calculating the card values. If this parameter is null the <see cref="DefaultImk"/> is used.</param>
        /// <param name="derivationKeyIndex">Optional: Choose the derivation key index you want to use to generate the MCK.</param>
        /// <returns>config data</returns>
        public static EmvContactCard EmvContactOffline(Guid cardId, string aid, byte[] imk = null, byte derivationKeyIndex = DefaultDerivationKeyIndex)
        {
            // This is the offline counterpart of EmvContactPinOnline. It requests offline
            // authorisation with IsOfflineApproved false, uses the no-CVM result, and leaves the
            // terminal verification results empty.
            return new EmvContactCard
                   {
                       Aid = aid,
                       ApplicationEffectiveDate = new ExpirationDate { Day = 1, Month = 1, Year = (short)(DateTime.Now.Year - 1) },
                       ApplicationInterchangeProfile = ApplicationInterchangeProfileTemplates.OdaAndIssuerAuthenticationAndTerminalRiskManagement(),
                       AuthoriseOffline = true,
                       CardId = cardId,
                       DerivationKeyIndex = derivationKeyIndex,
                       CvmResults = CvmResultsTemplates.CvmResultNoCvmUnknown(),
                       IsOfflineApproved = false,
                       IssuerCountryCode = 756,
                       IssuerMasterKeyAc = CheckOrDefaultImk(imk),
                       PanSequenceNumber = 1,
                       Pin = "123456",
                       ServiceCode = 200,
                       TerminalVerificationResults = TerminalVerificationResults.None,
                       Track2EquivalentData = "51001234567890121D1608201000009020009F"
                   };
        }

        /// <summary>
        /// Creates a new <see cref="EmvContactlessCard"/> with default fields. The service code is unimportant and 00101 has therefore the best chance to work in
        /// most situtations.
        /// </summary>
        /// <param name="cardId">card Id</param>
        /// <param name="aid">Aid</param>
        /// <param name="imk">Optional: Issuer Master Key to use when calculating the card values. If this parameter is null the <see cref="DefaultImk"/> is used.</param>
        /// <param name="derivationKeyIndex">Optional: Choose the derivation key index you want to use to generate the MCK.</param>
        /// <returns>config data</returns>
        public static EmvContactlessCard EmvContactLessPinOnline(Guid cardId, string aid, byte[] imk = null, byte derivationKeyIndex = DefaultDerivationKeyIndex)
        {
            // Unlike the contact EMV templates, no ServiceCode is set here, so the card keeps
            // whatever default EmvContactlessCard gives it.
            return new EmvContactlessCard
                   {
                       Aid = aid,
                       ApplicationEffectiveDate = new ExpirationDate { Day = 1, Month = 1, Year = (short)(DateTime.Now.Year - 1) },
                       ApplicationInterchangeProfile = ApplicationInterchangeProfileTemplates.OdaAndIssuerAuthenticationAndTerminalRiskManagement(),
                       CardId = cardId,
                       DerivationKeyIndex = derivationKeyIndex,
                       CvmResults = CvmResultsTemplates.CvmResultOnlinePinUnknown(),
                       IssuerCountryCode = 756,
                       IssuerMasterKeyAc = CheckOrDefaultImk(imk),
                       PanSequenceNumber = 1,
                       Pin = "123456",
                       TerminalVerificationResults = TerminalVerificationResults.UnabelToPerformCardholderVerification,
                       Track2EquivalentData = "51001234567890121D1608201000009020009F"
                   };
        }

        /// <summary>
        /// Creates a new <see cref="EmvContactlessCard"/> with default fields. The service code is unimportant and 00101 has therefore the best chance to work in
        /// most situtations.
        /// </summary>
        /// <param name="cardId">card Id</param>
        /// <param name="aid">Aid</param>
        /// <param name="imk">Optional: Issuer Master Key to use when calculating the card values. If this parameter is null the <see cref="DefaultImk"/> is used.</param>
        /// <param name="derivationKeyIndex">Optional: Choose the derivation key index you want to use to generate the MCK.</param>
        /// <returns>config data</returns>
        public static EmvContactlessCard EmvContactLessOffline(Guid cardId, string aid, byte[] imk = null, byte derivationKeyIndex = DefaultDerivationKeyIndex)
        {
            // This is the contactless offline variant: AuthoriseOffline is true, IsOfflineApproved
            // is false, the CVM is "no CVM", and no ServiceCode is set.
            return new EmvContactlessCard
                   {
                       Aid = aid,
                       ApplicationEffectiveDate = new ExpirationDate { Day = 1, Month = 1, Year = (short)(DateTime.Now.Year - 1) },
                       ApplicationInterchangeProfile = ApplicationInterchangeProfileTemplates.OdaAndIssuerAuthenticationAndTerminalRiskManagement(),
                       AuthoriseOffline = true,
                       CardId = cardId,
                       DerivationKeyIndex = derivationKeyIndex,
                       CvmResults = CvmResultsTemplates.CvmResultNoCvmUnknown(),
                       IsOfflineApproved = false,
                       IssuerCountryCode = 756,
                       IssuerMasterKeyAc = CheckOrDefaultImk(imk),
                       PanSequenceNumber = 1,
                       Pin = "123456",
                       TerminalVerificationResults = TerminalVerificationResults.None,
                       Track2EquivalentData = "51001234567890121D1608201000009020009F"
                   };
        }
        /// <summary>
        /// Creates a new <see cref="EmvContactlessC3Card"/> with default fields. The service code is unimportant and 00101 has therefore the best chance to work in
        /// most situtations.
        /// </summary>
        /// <param name="cardId">card Id</param>
        /// <param name="aid">Aid</param>
        /// <param name="imk">Optional: Issuer Master Key to use when calculating the card values. If this parameter is null the <see cref="DefaultImk"/> is used.</param>
        /// <param name="derivationKeyIndex">Optional: Choose the derivation key index you want to use to generate the MCK.</param>
        /// <returns>config data</returns>
        public static EmvContactlessC3Card EmvContactLessC3PinOnline(Guid cardId, string aid, byte[] imk = null, byte derivationKeyIndex = DefaultDerivationKeyIndex)
        {
            // A new unseeded Random is created on every call, so the customer exclusive data and
            // the form factor indicator differ from card to card. Tests cannot rely on their
            // values.
            Random rnd = new Random();
            // The customer exclusive data is 32 random bytes, and the form factor indicator
            // created below is 4 random bytes.
            var ccd = new byte[32];
            rnd.NextBytes(ccd);
            var ffi = new byte[4];
            rnd.NextBytes(ffi);
            return new EmvContactlessC3Card
                   {
                       Aid = aid,
                       ApplicationEffectiveDate = new ExpirationDate { Day = 1, Month = 1, Year = (short)(DateTime.Now.Year - 1) },
                       ApplicationInterchangeProfile = ApplicationInterchangeProfileTemplates.OdaAndIssuerAuthenticationAndTerminalRiskManagement(),
                       CardId = cardId,
                       ContactlessCustomerExclusiveData = ccd,
                       ContactlessFormFactorIndicator = ffi,
                       DerivationKeyIndex = derivationKeyIndex,
                       CvmResults = CvmResultsTemplates.CvmResultOnlinePinUnknown(),
                       IssuerCountryCode = 756,
                       IssuerMasterKeyAc = CheckOrDefaultImk(imk),
                       PanSequenceNumber = 1,
                       Pin = "123456",
                       TerminalVerificationResults = TerminalVerificationResults.UnabelToPerformCardholderVerification,
                       Track2EquivalentData = "51001234567890121D1608201000009020009F"
                   };
        }

        /// <summary>
        /// Creates a new <see cref="EmvContactlessC2Card"/> with default fields. The service code is unimportant and 00101 has therefore the best chance to work in
        /// most situtations.
        /// </summary>
        /// <param name="cardId">card Id</param>
        /// <param name="aid">Aid</param>
        /// <param name="imk">Optional: Issuer Master Key to use when calculating the card values. If this parameter is null the <see cref="DefaultImk"/> is used.</param>
        /// <param name="derivationKeyIndex">Optional: Choose the derivation key index you want to use to generate the MCK.</param>
        /// <returns>config data</returns>
        public static EmvContactlessC2Card EmvContactLessC2PinOnline(Guid cardId, string aid, byte[] imk = null, byte derivationKeyIndex = DefaultDerivationKeyIndex)
        {
            // The third party data is 32 random bytes and differs on each call, for the same
            // reason as in the C3 template.
            Random rnd = new Random();
            var t3d = new byte[32];
            rnd.NextBytes(t3d);
            return new EmvContactlessC2Card
                   {
                       Aid = aid,
                       ApplicationEffectiveDate = new ExpirationDate { Day = 1, Month = 1, Year = (short)(DateTime.Now.Year - 1) },
                       ApplicationInterchangeProfile = ApplicationInterchangeProfileTemplates.OdaAndIssuerAuthenticationAndTerminalRiskManagement(),
                       CardId = cardId,
                       ContactlessThirdPartyData = t3d,
                       DerivationKeyIndex = derivationKeyIndex,
                       CvmResults = CvmResultsTemplates.CvmResultOnlinePinUnknown(),
                       IssuerCountryCode = 756,
                       IssuerMasterKeyAc = CheckOrDefaultImk(imk),
                       PanSequenceNumber = 1,
                       Pin = "123456",
                       TerminalVerificationResults = TerminalVerificationResults.UnabelToPerformCardholderVerification,
                       Track2EquivalentData = "51001234567890121D1608201000009020009F"
                   };
        }

        /// <summary>
        /// Checks the imk provided by the user and ensures that the correct length is used.
        /// </summary>
        /// <param name="imk">Issuer Master Key, or null to use the default one.</param>
        /// <returns>Either the given imk or the default one if no imk was given.</returns>
        private static byte[] CheckOrDefaultImk(byte[] imk)
        {
            // A null imk means "use the default". Because the shared DefaultImk array itself is
            // returned, every card built without an imk refers to the same array instance.
            if (imk == null)
            {
                imk = DefaultImk;
            }
            else
            {
                // Only the length is checked. Any 16-byte key is accepted, whatever its contents.
                if (imk.Length != DefaultImk.Length)
                {
                    throw new ArgumentException($@"Issuer Master Key must be of length {DefaultImk.Length}, but is of length {imk.Length}", nameof(imk));
                }
            }

            // A caller-supplied key is returned as the same array reference, not a copy, so
            // changing it later also affects the card.
            return imk;
        }
    }
}
