/*
 * Holds one financial record as a flat set of typed properties. Each property is tagged with its
 * XML element name, its size or pattern limits, and whether it is optional, mandatory, or
 * mandatory only under a condition. Conditional cases name the nested IWhen classes at the end,
 * whose DoesApply reads other properties of the same instance, chiefly PosEntryMode (where 20
 * marks a reference-based record) and TransactionTypeExtension, so their answers depend on those
 * properties being filled before the check runs. Some conditions test each other's targets, so
 * setting the application PAN lifts the requirement on the e-commerce card number, and setting the
 * card number lifts the requirement on the PAN and expiry date. Three card-data properties carry
 * encrypted-element attributes whose XPaths sit under the bdfin element this class is mapped to.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using Raldatec.EP2.Model.Security;

using PosEntryModeValue = Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements.PosEntryMode;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container
{
    /// <summary>
    ///   5.3 Batch Data Financial
    /// </summary>
    [Ep2XmlItem(Name = "bdfin")]
    [Ep2StreamItem(TreatAsDom = true, SerializeAsSeperateItem = true)]
    public class BatchDataFinancial : Ep2Container
    {
        /// <summary>
        ///   5.3.1 Acquirer ID
        /// </summary>
        [Ep2XmlItem(Name = "AcqID")]
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public long AcquirerId
        {
            // The acquirer id is a non-nullable long, so an unset value is 0. That still lies
            // inside the allowed range of 0 to 99999999999 (up to eleven digits), even though the
            // element is mandatory.
            get;
            set;
        }

        /// <summary>
        ///   5.3.43 Acquirer Public Key Index
        /// </summary>
        [Ep2XmlItem(Name = "AcqPubKeyInd")]
        [MaxLength(1)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public byte[] AcquirerPublicKeyIndex
        {
            // MaxLength(1) caps the index at a single byte; no minimum is declared, unlike the
            // transaction certificate below.
            get;
            set;
        }

        /// <summary>
        ///   5.3.3 Acquirer Transaction Certificate
        /// </summary>
        [Ep2XmlItem(Name = "AcqTC")]
        [MinLength(8)]
        [MaxLength(8)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public byte[] AcquirerTransactionCertificate
        {
            // MinLength and MaxLength together pin the certificate to exactly eight bytes, so a
            // seven- or nine-byte array fails validation.
            get;
            set;
        }

        /// <summary>
        ///   5.3.58 Additional Info
        /// </summary>
        [Ep2XmlItem(Name = "AddInfo")]
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public AdditionalInfo AdditionalInfo
        {
            // Every nested container and container list in this class is tagged with
            // ValidateEp2Container, as this one is.
            get;
            set;
        }

        /// <summary>
        ///   5.3.5 Authorised Amount
        /// </summary>
        [Ep2XmlItem(Name = "AmtAuth")]
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public long? AmountAuthorised
        {
            // Amounts are whole numbers in a long ranging from 0 to 999999999999, i.e. at most
            // twelve decimal digits; being nullable, an absent optional amount is null rather than
            // 0.
            get;
            set;
        }

        /// <summary>
        ///   5.3.6 Other amount
        /// </summary>
        [Ep2XmlItem(Name = "AmtOther")]
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public long? AmountOther
        {
            get;
            set;
        }

        /// <summary>
        ///   5.3.7 Amount Remaining
        /// </summary>
        [Ep2XmlItem(Name = "AmtRemaining")]
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public long? AmountRemaining
        {
            get;
            set;
        }

        /// <summary>
        ///   5.3.67 Tip amount
        /// </summary>
        [Ep2XmlItem(Name = "AmtTip")]
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public long? AmountTip
        {
            get;
            set;
        }

        /// <summary>
        ///   5.3.68 Tip currency code
        /// </summary>
        [Ep2XmlItem(Name = "AmtTipCurrC")]
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public short? AmountTipCurrencyCode
        {
            // The tip currency code is limited to three digits (0 to 999) and its exponent below
            // to two (0 to 99); no condition in this class ties either of them to AmountTip.
            get;
            set;
        }

        /// <summary>
        ///   5.3.69 Tip currency exponent
        /// </summary>
        [Ep2XmlItem(Name = "AmtTipCurrE")]
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public byte? AmountTipCurrencyExponent
        {
            get;
            set;
        }

        /// <summary>
        ///   5.3.10 Application Configuration Version
        /// </summary>
        [Ep2XmlItem(Name = "AppConfVersion")]
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public long? ApplicationConfigurationVersion
        {
            get;
            set;
        }

        /// <summary>
        ///   5.3.8 Application Cyptogram 
        /// </summary>
        [Ep2XmlItem(Name = "AC")]
        [MaxLength(8)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public byte[] ApplicationCryptogram
        {
            // Only an upper bound of eight bytes is declared for the cryptogram, so shorter
            // arrays, including an empty one, pass the length check.
            get;
            set;
        }

        /// <summary>
        ///   5.3.37 Application Effective Date
        /// </summary>
        [Ep2XmlItem(Name = "AppEffDate")]
        [RegularExpression("^((\\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public string ApplicationEffectiveDate
        {
            // The pattern accepts six digits read as YYMMDD, with month 01 to 12 and day 01 to 31,
            // or an empty string because the whole group is optional; "250131" matches while
            // "251301" fails on month 13.
            get;
            set;
        }

        /// <summary>
        ///   5.3.29 Application Expiration Date
        /// </summary>
        [Ep2XmlItem(Name = "AppExpDate")]
        [Ep2EncryptedDataElement(DoNotDecrypt = true,
                                    XPath = "//ep2:bdfin/ep2:AppExpDate")]
        [Ep2ConditionCode(typeof(WhenNotCAPNotReferenceBased), Ep2ConditionCode.Mandatory)]
        [Ep2EncryptedDataElementRegex(Regex = "^((\\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        public Ep2EncryptedDataElement<string> ApplicationExpirationDate
        {
            // The expiry uses the same YYMMDD pattern, applied through
            // Ep2EncryptedDataElementRegex because the value is wrapped in an encrypted element
            // located by the XPath under bdfin. It is mandatory only while
            // WhenNotCAPNotReferenceBased applies, meaning the entry mode is not 20 and no
            // e-commerce card number is set.
            get;
            set;
        }

        /// <summary>
        ///   5.3.9 AID
        /// </summary>
        [Ep2XmlItem(Name = "AID")]
        [MaxLength(16)]
        [Ep2ConditionCode(typeof(WhenNotReferenceBased), Ep2ConditionCode.Mandatory)]
        public byte[] Aid
        {
            // Mandatory whenever WhenNotReferenceBased applies, which for this class means
            // PosEntryMode is anything but 20; a reference-based record with entry mode 20 may
            // omit the AID.
            get;
            set;
        }

        /// <summary>
        ///   5.3.38 Application Interchange Profile
        /// </summary>
        [Ep2XmlItem(Name = "AppIntProf")]
        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public byte[] ApplicationInterchangeProfile
        {
            get;
            set;
        }

        /// <summary>
        ///   5.3.34 Application PAN Sequence number
        /// </summary>
        [Ep2XmlItem(Name = "AppPANSeq")]
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public short? ApplicationPanSequenceNumber
        {
            // Held in a short but limited to two digits, 0 to 99.
            get;
            set;
        }

        /// <summary>
        ///   5.3.48 Application Primary Account Number (PAN)
        /// </summary>
        [Ep2XmlItem(Name = "AppPAN")]
        [Ep2EncryptedDataElement(DoNotDecrypt = true,
                                    XPath = "//ep2:bdfin/ep2:AppPAN",
                                    Reencrypt = true,
                                    ReencryptionKeyType = KeyType.PanEncryptionKey)]
        [Ep2ConditionCode(typeof(WhenNotCAPNotReferenceBased), Ep2ConditionCode.Mandatory)]
        public Ep2EncryptedDataElement<string> ApplicationPan
        {
            // The PAN is kept as an encrypted element and marked for re-encryption with the PAN
            // encryption key type. It is mandatory for non-reference-based records without an
            // e-commerce card number, and setting it removes the requirement on
            // ECommerceCardNumber through WhenECommerceAndPanIsNotPresent.
            get;
            set;
        }

        /// <summary>
        ///   5.3.40 Application Transaction Counter
        /// </summary>
        [Ep2XmlItem(Name = "ATC")]
        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public byte[] ApplicationTransactionCounter
        {
            get;
            set;
        }

        /// <summary>
        ///   5.3.50 AsrpData
        /// </summary>
        [Ep2XmlEp2ContainerListItem(Name = "SetASRPD", ListItemXmlName = "ASRPDData")]
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public List<AsrpData> AsrpData
        {
            // The list attribute names the list SetASRPD and each item ASRPDData; as an optional
            // property the list may be null or empty.
            get;
            set;
        }

        /// <summary>
        ///   5.3.13 Authorisation Code
        /// </summary>
        [Ep2XmlItem(Name = "AuthC")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [RegularExpression("^[A-Za-z0-9]*[ ]*$")]
        [StringLength(6)]
        public string AuthorisationCode
        {
            // The pattern allows letters and digits followed only by trailing spaces, and
            // StringLength(6) caps the total at six characters. So "AB12  " passes, while "A B12"
            // fails because a letter follows a space.
            get;
            set;
        }

        /// <summary>
        ///   5.3.14 Authorisation Response Code 
        /// </summary>
        [Ep2XmlItem(Name = "AuthRespC")]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [StringLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory)]
        public string AuthorisationResponseCode
        {
            // TagMandatory is used here rather than Mandatory. StringLength(2) sets only a maximum
            // and the pattern uses *, so one character or an empty string also satisfy these two
            // rules.
            get;
            set;
        }

        /// <summary>
        ///   5.3.16 Authorisation Result
        /// </summary>
        [Ep2XmlItem(Name = "AuthReslt")]
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public short? AuthorisationResult
        {
            // Mandatory but nullable, so unlike the non-nullable mandatory fields an unset result
            // is null rather than 0; values run from 0 to 999.
            get;
            set;
        }

        /// <summary>
        ///   5.3.12 Brand Domestic
        /// </summary>
        [Ep2XmlItem(Name = "BrandDom")]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public string BrandDomestic
        {
            // The character class accepts code points 0x00 to 0x7E and 0xA0 to 0xFF; the bar
            // inside it is a literal character already in the first range. Code points 0x7F to
            // 0x9F and anything above 0xFF are therefore rejected, and MaxLength(16) caps the
            // string at sixteen characters.
            get;
            set;
        }

        /// <summary>
        ///   5.3.11 Brand
        /// </summary>
        [Ep2XmlItem(Name = "Brand")]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public string Brand
        {
            // Same character range and sixteen-character cap as BrandDomestic.
            get;
            set;
        }

        /// <summary>
        ///   5.3.55 Contactless Customer Exclusive Data
        /// </summary>
        [Ep2XmlItem(Name = "CtlessCED")]
        [MaxLength(32)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public byte[] ContactlessCustomerExclusiveData
        {
            get;
            set;
        }

        /// <summary>
        ///   5.3.52 Contactless Form Factor Indicator
        /// </summary>
        [Ep2XmlItem(Name = "CtlessFFI")]
        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public byte[] ContactlessFormFactorIndicator
        {
            get;
            set;
        }

        /// <summary>
        ///   5.3.54 Contactless Kernel ID
        /// </summary>
        [Ep2XmlItem(Name = "CtlessKnlID")]
        [MaxLength(3)]
        [Ep2ConditionCode(typeof(WhenIsContactless), Ep2ConditionCode.Mandatory)]
        public byte[] ContactlessKernelId
        {
            // Mandatory only when WhenIsContactless classifies the entry mode as contactless.
            // WhenIsNotKernel3OrKernel7AndNotReferenceBased also reads this kernel id, so its
            // bytes decide whether the CVM results below are required.
            get;
            set;
        }

        /// <summary>
        ///   5.3.51 Contactless Terminal Capabilities
        /// </summary>
        [Ep2XmlItem(Name = "CtlessTrmCap")]
        [MaxLength(3)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public byte[] ContactlessTerminalCapabilities
        {
            get;
            set;
        }

        /// <summary>
        ///   5.3.53 Contactless Third Party Data
        /// </summary>
        [Ep2XmlItem(Name = "Ctless3rdPartyData")]
        [MaxLength(32)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public byte[] ContactlessThirdPartyData
        {
            get;
            set;
        }

        /// <summary>
        ///   5.3.29 Cryptogram Information Data
        /// </summary>
        [Ep2XmlItem(Name = "CryptInfo")]
        [MaxLength(1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public byte[] CryptogramInformationData
        {
            get;
            set;
        }

        /// <summary>
        ///   5.3.53 Customer Data
        /// </summary>
        [Ep2XmlItem(Name = "CustomerData")]
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public CustomerData CustomerData
        {
            get;
            set;
        }

        /// <summary>
        ///   5.3.15 Cardholder Verification Method Results
        /// </summary>
        [Ep2XmlItem(Name = "CVMRes")]
        [MaxLength(3)]
        [Ep2ConditionCode(typeof(WhenIsNotKernel3OrKernel7AndNotReferenceBased), Ep2ConditionCode.Mandatory)]
        public byte[] CardholderVerificationMethodResults
        {
            // Required only when a non-empty contactless kernel id is present, it is neither
            // kernel 3 nor kernel 7, and the entry mode is not 20; with no kernel id at all the
            // field stays optional.
            get;
            set;
        }

        /// <summary>
        ///   5.3.31 Dynamic Signature Authentication Code
        /// </summary>
        [Ep2XmlItem(Name = "DAC")]
        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public byte[] DataAuthenticationCode
        {
            get;
            set;
        }

        /// <summary>
        ///   5.3.63 Directory Server Transaction ID (DS TXID)
        /// </summary>
        [Ep2XmlItem(Name = "DSXID")]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [StringLength(36)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public string DSTransactionId
        {
            // StringLength(36) caps the id at thirty-six characters, drawn from the same character
            // range as the brand fields.
            get;
            set;
        }

        /// <summary>
        ///   5.3.46 E-Commerce Card Number
        /// </summary>
        [Ep2XmlItem(Name = "EComCardNumber")]
        [Ep2ConditionCode(typeof(WhenECommerceAndPanIsNotPresent), Ep2ConditionCode.Mandatory)]
        [Ep2EncryptedDataElement(DoNotDecrypt = true,
                                    XPath = "//ep2:bdfin/ep2:EComCardNumber",
                                    Reencrypt = true,
                                    ReencryptionKeyType = KeyType.PanEncryptionKey)]
        public Ep2EncryptedDataElement<string> ECommerceCardNumber
        {
            // Mandatory only for e-commerce entry modes while ApplicationPan is null, and
            // re-encrypted with the PAN encryption key type like ApplicationPan. Its presence in
            // turn lifts the PAN and expiry requirement through WhenNotCAPNotReferenceBased.
            get;
            set;
        }

        /// <summary>
        ///   5.3.64 Electronic Commerce Indicator (ECI)
        /// </summary>
        [Ep2XmlItem(Name = "ECI")]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [StringLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public string ElectronicCommerceIndicator
        {
            // Up to two letters or digits; an empty string also matches the pattern.
            get;
            set;
        }

        /// <summary>
        ///   5.3.26 ICC Dynamic Number
        /// </summary>
        [Ep2XmlItem(Name = "ICCDynNum")]
        [MaxLength(8)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public byte[] ICCDynamicNumber
        {
            get;
            set;
        }

        /// <summary>
        ///   5.3.57 InAppFlag
        /// </summary>
        [Ep2XmlItem(Name = "InAppFlag")]
        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public short? InAppFlag
        {
            // Range(0, 1) makes this a flag held in a short: only 0 or 1, or null when absent.
            get;
            set;
        }

        /// <summary>
        ///   5.3.41 Installment
        /// </summary>
        [Ep2XmlItem(Name = "Installment")]
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public Installment Installment
        {
            get;
            set;
        }

        /// <summary>
        ///   5.3.30 Issuer Application Data
        /// </summary>
        [Ep2XmlItem(Name = "IAD")]
        [MaxLength(32)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public byte[] IssuerApplicationData
        {
            get;
            set;
        }

        /// <summary>
        ///   5.3.77 Issuer Country Code
        /// </summary>
        [Ep2XmlItem(Name = "IssCntryCode")]
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public short? IssuerCountryCode
        {
            get;
            set;
        }

        /// <summary>
        ///   5.3.59 Issuer Script Results
        /// </summary>
        [Ep2XmlItem(Name = "IssScrptRes")]
        [MaxLength(256)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public byte[] IssuerScriptResults
        {
            get;
            set;
        }

        /// <summary>
        ///   5.3.65 Wallet Provider
        /// </summary>
        [Ep2XmlItem(Name = "WalletProvider")]
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public short? WalletProvider
        {
            get;
            set;
        }

        /// <summary>
        ///   5.3.21 Message Type
        /// </summary>
        [Ep2XmlItem(Name = "MsgType")]
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public short? MessageType
        {
            // Mandatory yet nullable, and limited to two digits.
            get;
            set;
        }

        /// <summary>
        ///   5.3.34 Original Reservation EMV Data
        /// </summary>
        [Ep2XmlItem(Name = "OrignResEMVD")]
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public OriginalReservationEmvData OriginalReservationEmvData
        {
            get;
            set;
        }

        /// <summary>
        ///   5.3.33 Original Reservation Data
        /// </summary>
        [Ep2XmlItem(Name = "OrignResData")]
        [ValidateEp2Container]
        [Ep2ConditionCode(typeof(WhenReservationAdaption), Ep2ConditionCode.Mandatory)]
        public OriginalReservationData OriginalReservationData
        {
            // Required when TransactionTypeExtension is 1, 14, 51, 52 or 63, the set
            // WhenReservationAdaption tests; for those same values the TVR requirement is switched
            // off.
            get;
            set;
        }

        /// <summary>
        ///   5.3.27 Original Scheme Transaction Identifier
        /// </summary>
        [Ep2XmlItem(Name = "OrignSchemeTrxID")]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [MaxLength(32)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public string OriginalSchemeTransactionIdentifier
        {
            get;
            set;
        }

        /// <summary>
        ///   5.3.61 Original Transaction Data
        /// </summary>
        [Ep2XmlItem(Name = "OrignTrxData")]
        [ValidateEp2Container]
        [Ep2ConditionCode(typeof(WhenFollowOn), Ep2ConditionCode.Mandatory)]
        public OriginalTransactionData OriginalTransactionData
        {
            // Required only for reference-based records (entry mode 20) whose
            // TransactionTypeExtension is 0, 4 or 10, as tested by WhenFollowOn.
            get;
            set;
        }

        /// <summary>
        ///   5.3.17 OrignTrxSeqCnt
        /// </summary>
        [Ep2XmlItem(Name = "OrignTrxSeqCnt")]
        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public int? OriginalTransactionSequenceCounter
        {
            // Eight digits at most (0 to 99999999), the same range as TransactionSequenceCounter.
            get;
            set;
        }

        /// <summary>
        ///   5.3.25 Partial Approval Counter
        /// </summary>
        [Ep2XmlItem(Name = "PartialPurchaseCounter")]
        [Range(0, 99)]
        [Ep2ConditionCode(typeof(WhenPartialPurchase), Ep2ConditionCode.Mandatory)]
        public short? PartialPurchaseCounter
        {
            // Both partial-purchase fields become mandatory together when TransactionTypeExtension
            // is 15; this counter runs from 0 to 99.
            get;
            set;
        }

        /// <summary>
        ///   5.3.26 Partial Approval Final Flag
        /// </summary>
        [Ep2XmlItem(Name = "PartialPurchaseFinalFlag")]
        [Range(0, 1)]
        [Ep2ConditionCode(typeof(WhenPartialPurchase), Ep2ConditionCode.Mandatory)]
        public short? PartialPurchaseFinalFlag
        {
            // The final flag is 0 or 1 and shares the WhenPartialPurchase condition with the
            // counter above.
            get;
            set;
        }

        /// <summary>
        ///   5.3.60 Payment Account Reference
        /// </summary>
        [Ep2XmlItem(Name = "PayAccountRef")]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [MaxLength(29)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public string PaymentAccountReference
        {
            // Letters and digits only, with MaxLength(29) capping the string length.
            get;
            set;
        }

        /// <summary>
        ///   5.3.56 Petrol POS Data
        /// </summary>
        [Ep2XmlItem(Name = "PetrolPOSData")]
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public PetrolPosdData PetrolPosdData
        {
            get;
            set;
        }

        /// <summary>
        ///   5.3.62 POS Entry Mode
        /// </summary>
        [Ep2XmlItem(Name = "POSEntry")]
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public short PosEntryMode
        {
            // A non-nullable short, so an unset entry mode is 0 and never null. Most conditions in
            // this class branch on it: 20 marks reference-based records, and the e-commerce,
            // credential-on-file and contactless checks cast it to the PosEntryMode type.
            get;
            set;
        }

        /// <summary>
        ///   5.3.45 POS Terminal Location
        /// </summary>
        [Ep2XmlItem(Name = "POSTrmLoc")]
        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public short? PosTerminalLocation
        {
            // Only 0 or 1, or null when absent.
            get;
            set;
        }

        /// <summary>
        ///   5.3.23 Product Records
        /// </summary>
        [Ep2XmlItem(Name = "PrRecords")]
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public ProductRecords ProductRecords
        {
            get;
            set;
        }

        /// <summary>
        ///   5.3.35 SC
        /// </summary>
        [Ep2XmlItem(Name = "SC")]
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public int? ServiceCode
        {
            // Three digits at most, held in a nullable int.
            get;
            set;
        }

        /// <summary>
        ///   5.3.32 Restrictions per AID
        /// </summary>
        [Ep2XmlItem(Name = "RestrictionsAID")]
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public RestrictionsPerAid RestrictionsPerAid
        {
            get;
            set;
        }

        /// <summary>
        ///   5.3.28 Scheme Transaction ID
        /// </summary>
        [Ep2XmlItem(Name = "SchemeTrxID")]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [MaxLength(32)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public string SchemeTransactionIdentifier
        {
            get;
            set;
        }

        /// <summary>
        ///   5.3.28 Session Key Cryptogram
        /// </summary>
        [Ep2XmlItem(Name = "SessKeyCryp")]
        [MaxLength(256)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public byte[] SessionKeyCryptogram
        {
            // Mandatory with no minimum length, only a 256-byte cap.
            get;
            set;
        }

        /// <summary>
        ///   5.3.49 Terminal ID
        /// </summary>
        [Ep2XmlItem(Name = "TrmID")]
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public string TerminalId
        {
            // The pattern requires exactly eight characters, four uppercase letters or digits
            // followed by four digits, so "AB123456" passes while "ab123456" and "AB12345" fail.
            // There is no optional group here, so an empty string does not match.
            get;
            set;
        }

        /// <summary>
        ///   5.3.42 Terminal Verification Results
        /// </summary>
        [Ep2XmlItem(Name = "TVR")]
        [MaxLength(5)]
        [Ep2ConditionCode(typeof(WhenNotReservationAdaptionNotECommerceNotReferenceBased), Ep2ConditionCode.Mandatory)]
        public byte[] TerminalVerificationResults
        {
            // Mandatory only when the record is not reference based, not e-commerce or
            // credential-on-file, and TransactionTypeExtension is not 1, 14, 51, 52 or 63. A null
            // extension equals none of those values, so it does not exempt the record.
            get;
            set;
        }

        /// <summary>
        ///   5.3.44 Token cryptogram
        /// </summary>
        [Ep2XmlItem(Name = "TC")]
        [MaxLength(256)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public byte[] TokenCryptogram
        {
            get;
            set;
        }

        /// <summary>
        ///   5.3.18 Token Requestor ID
        /// </summary>
        [Ep2XmlItem(Name = "TokenReqID")]
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public long? TokenRequestorId
        {
            get;
            set;
        }

        /// <summary>
        ///   5.3.2 TrxAmt  Transaction Amount
        /// </summary>
        [Ep2XmlItem(Name = "TrxAmt")]
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public long? TransactionAmount
        {
            // Mandatory yet nullable, so a missing amount is null rather than 0; up to twelve
            // digits.
            get;
            set;
        }

        /// <summary>
        ///   5.3.4 TrxCurrC Transaction currency code
        /// </summary>
        [Ep2XmlItem(Name = "TrxCurrC")]
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public short TransactionCurrencyCode
        {
            // Non-nullable, so an unset currency code is 0, which the 0 to 999 range still
            // accepts.
            get;
            set;
        }

        /// <summary>
        ///   5.3.47 Transaction Date
        /// </summary>
        [Ep2XmlItem(Name = "TrxDate")]
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public string TransactionDate
        {
            // ValidateDateTimeOffset checks the string against the yyyyMMdd format, an
            // eight-character date with a four-digit year, unlike the six-digit YYMMDD dates
            // above.
            get;
            set;
        }

        /// <summary>
        ///   5.3.20 Transaction reason code
        /// </summary>
        [Ep2XmlItem(Name = "TrxReasonC")]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public string TransactionReasonCode
        {
            get;
            set;
        }

        /// <summary>
        ///   5.3.74 Transaction reference number
        /// </summary>
        [Ep2XmlItem(Name = "TrxRefNum")]
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public long? TransactionReferenceNumber
        {
            get;
            set;
        }

        /// <summary>
        ///   5.3.75 Transaction Sequence Counter
        /// </summary>
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public int TransactionSequenceCounter
        {
            // A non-nullable int in the range 0 to 99999999, so an unset counter is 0.
            get;
            set;
        }

        /// <summary>
        ///   5.3.48 Transaction Time
        /// </summary>
        [Ep2XmlItem(Name = "TrxTime")]
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public string TransactionTime
        {
            // Six digits HHMMSS, with hours 00 to 23 and minutes and seconds 00 to 59, so "235959"
            // passes and "240000" fails; the optional group also lets an empty string match.
            get;
            set;
        }

        /// <summary>
        ///   5.3.19 Transaction Type Extension
        /// </summary>
        [Ep2XmlItem(Name = "TrxTypeExt")]
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public short? TransactionTypeExtension
        {
            // Drives four conditions: 15 means partial purchase; 1, 14, 51, 52 and 63 mean
            // reservation adaption; 0, 4 and 10 combined with entry mode 20 mean follow-on.
            get;
            set;
        }

        /// <summary>
        ///   5.3.39 Unpredictable Number
        /// </summary>
        [Ep2XmlItem(Name = "Unpred")]
        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public byte[] UnpredictableNumber
        {
            get;
            set;
        }

        /// <summary>
        ///   5.3.24 Version 3D secure
        /// </summary>
        [Ep2XmlItem(Name = "Vers3DS")]
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public short? Version3DSecure
        {
            get;
            set;
        }

        /// <summary>
        ///   5.3.60 Wallet
        /// </summary>
        [Ep2XmlItem(Name = "Wallet")]
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public Wallet Wallet
        {
            get;
            set;
        }

        /// <summary>
        /// Special condition to handle non-e-comm non-ref based txs.
        /// </summary>
        public class WhenNotECommerceNotReferenceBased : WhenNotReferenceBased
        {
            /// <summary>
            /// Should the element be required?
            /// </summary>
            /// <param name="instance">The instance</param>
            public override bool DoesApply(Ep2Container instance)
            {
                // The base negates WhenReferenceBased, so a BatchDataFinancial enters this branch
                // only when PosEntryMode is not 20, and any other container type always enters it.
                if (base.DoesApply(instance))
                {
                    // A container of another type is treated as matching, so the element would be
                    // required for it.
                    if (!(instance is BatchDataFinancial))
                    {
                        return true;
                    }

                    var container = (BatchDataFinancial) instance;

                    // The short is cast to the nullable PosEntryMode type so IsECommerce can
                    // classify it, and a second cast compares it with CredentialOnFile through the
                    // PosEntryModeValue alias. Either match exempts the record.
                    return !((PosEntryMode?) container.PosEntryMode).IsECommerce()
                               && (PosEntryMode) container.PosEntryMode != PosEntryModeValue.CredentialOnFile;
                }

                // Reference-based records with entry mode 20 never match.
                return false;
            }
        }

        /// <summary>
        /// Special condition to handle non-reference based txs if the e-commerce card number is not present.
        /// </summary>
        public class WhenNotCAPNotReferenceBased : WhenNotReferenceBased
        {
            /// <summary>
            /// Should the element be required?
            /// </summary>
            /// <param name="instance">The instance</param>
            public override bool DoesApply(Ep2Container instance)
            {
                // Same negated reference check as in WhenNotECommerceNotReferenceBased.
                if (base.DoesApply(instance))
                {
                    if (!(instance is BatchDataFinancial))
                    {
                        // Unlike several sibling conditions, a container of another type makes
                        // this one false, so the element stays optional there.
                        return false;
                    }

                    var container = (BatchDataFinancial) instance;

                    // The PAN and expiry become mandatory only when ECommerceCardNumber is null;
                    // any non-null wrapper counts as present.
                    return container.ECommerceCardNumber == null;
                }

                // Entry mode 20 never requires the PAN or expiry.
                return false;
            }
        }

        /// <summary>
        /// Special condition to handle non-reservation-adaption, non-e-comm, non-ref based txs.
        /// </summary>
        public class WhenNotReservationAdaptionNotECommerceNotReferenceBased : WhenNotECommerceNotReferenceBased
        {
            /// <summary>
            /// Should the element be required?
            /// </summary>
            /// <param name="instance">The instance</param>
            public override bool DoesApply(Ep2Container instance)
            {
                // Runs the non-e-commerce, non-reference chain first, so the
                // TransactionTypeExtension test below is reached only for records that pass both.
                if (base.DoesApply(instance))
                {
                    if (!(instance is BatchDataFinancial))
                    {
                        // Other container types match, as in the base class.
                        return true;
                    }

                    var container = (BatchDataFinancial) instance;

                    // Each comparison lifts the extension to int?, and a null extension is unequal
                    // to every constant, so it counts as not a reservation adaption. For example,
                    // entry mode 5 (not e-commerce) with extension 15 gives true and makes TVR
                    // mandatory, while extension 52 makes the whole expression false.
                    return ((int?) container.TransactionTypeExtension != 52)
                        && ((int?) container.TransactionTypeExtension != 51)
                        && ((int?) container.TransactionTypeExtension != 63)
                        && ((int?) container.TransactionTypeExtension != 1)
                        && ((int?) container.TransactionTypeExtension != 14);
                }

                return false;
            }
        }

        /// <summary>
        /// Special condition if the transaction is a contactless transaction.
        /// </summary>
        public class WhenIsContactless : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// Should the element be required?
            /// </summary>
            /// <param name="instance">The instance</param>
            public virtual bool DoesApply(Ep2Container instance)
            {
                // Other container types count as contactless, so the kernel id would be mandatory
                // for them.
                if (!(instance is BatchDataFinancial))
                {
                    return true;
                }

                var container = (BatchDataFinancial) instance;

                // Classification is left to the IsContactless extension, applied to the stored
                // short cast to the nullable PosEntryMode type.
                return ((PosEntryMode?) container.PosEntryMode).IsContactless();
            }
        }

        /// <summary>
        /// Special condition to handle follow on txs.
        /// </summary>
        public class WhenFollowOn : WhenReferenceBased
        {
            /// <summary>
            /// Should the element be required?
            /// </summary>
            /// <param name="instance">The instance</param>
            public override bool DoesApply(Ep2Container instance)
            {
                // The base requires a BatchDataFinancial with entry mode 20, so only
                // reference-based records get past this test.
                if (base.DoesApply(instance))
                {
                    if (!(instance is BatchDataFinancial))
                    {
                        return false;
                    }

                    var container = (BatchDataFinancial) instance;

                    // Follow-on extensions are 0, 4 and 10; for example, entry mode 20 with
                    // extension 4 gives true, while a null extension matches none and leaves
                    // OriginalTransactionData optional.
                    return ((int?) container.TransactionTypeExtension == 0)
                        || ((int?) container.TransactionTypeExtension == 4)
                        || ((int?) container.TransactionTypeExtension == 10);
                }

                // Non-reference-based records never need OriginalTransactionData.
                return false;
            }
        }

        /// <summary>
        /// Special condition hence reference based.
        /// </summary>
        public class WhenReferenceBased : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// Should the element be required?
            /// </summary>
            /// <param name="instance">The instance</param>
            public virtual bool DoesApply(Ep2Container instance)
            {
                // The as-cast yields null for a null instance or any other container type, and
                // both cases are reported as not reference based.
                var container = instance as BatchDataFinancial;

                if (container == null)
                {
                    return false;
                }

                // Entry mode 20 alone marks a record as reference based; the same literal is
                // repeated in WhenIsNotKernel3OrKernel7AndNotReferenceBased.
                return container.PosEntryMode == 20;
            }
        }

        /// <summary>
        /// Special condition if the transaction is a reservation adaption.
        /// </summary>
        public class WhenReservationAdaption : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// Should the element be required?
            /// </summary>
            /// <param name="instance">The instance</param>
            public virtual bool DoesApply(Ep2Container instance)
            {
                // As in WhenReferenceBased, a null or foreign container is not a reservation
                // adaption.
                var container = instance as BatchDataFinancial;

                if (container == null)
                {
                    return false;
                }

                // These are the same five extensions whose presence exempts
                // TerminalVerificationResults in
                // WhenNotReservationAdaptionNotECommerceNotReferenceBased, so a match here makes
                // OriginalReservationData mandatory and releases the TVR requirement.
                return ((int?) container.TransactionTypeExtension == 52)
                       || ((int?) container.TransactionTypeExtension == 51)
                       || ((int?) container.TransactionTypeExtension == 63)
                       || ((int?) container.TransactionTypeExtension == 1)
                       || ((int?) container.TransactionTypeExtension == 14);
            }
        }

        /// <summary>
        /// Special condition to handle non-reference based txs.
        /// </summary>
        public class WhenNotReferenceBased : WhenReferenceBased
        {
            /// <summary>
            /// Should the element be required?
            /// </summary>
            /// <param name="instance">The instance</param>
            public override bool DoesApply(Ep2Container instance)
            {
                // A pure negation: a null or foreign container, which the base rejects, counts
                // here as not reference based, so the element is required.
                // WhenNotECommerceNotReferenceBased and WhenNotCAPNotReferenceBased build on this
                // result.
                return !base.DoesApply(instance);
            }
        }

        /// <summary>
        /// Special condition if the transaction is a partial purchase.
        /// </summary>
        public class WhenPartialPurchase : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// Should the element be required?
            /// </summary>
            /// <param name="instance">The instance</param>
            public virtual bool DoesApply(Ep2Container instance)
            {
                // A null or foreign container never counts as a partial purchase.
                var container = instance as BatchDataFinancial;

                if (container == null)
                {
                    return false;
                }

                // Only extension 15 marks a partial purchase; a null extension gives false.
                return (int?) container.TransactionTypeExtension == 15;
            }
        }

        /// <summary>
        /// Special condition if the transaction is an e-commerce transaction.
        /// </summary>
        public class WhenECommerce : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// Should the element be required?
            /// </summary>
            /// <param name="instance">The instance</param>
            public virtual bool DoesApply(Ep2Container instance)
            {
                // Other container types count as e-commerce.
                if (!(instance is BatchDataFinancial))
                {
                    return true;
                }

                var container = (BatchDataFinancial) instance;

                // Unlike WhenNotECommerceNotReferenceBased, credential-on-file is not tested here;
                // only IsECommerce on the cast entry mode decides.
                return ((PosEntryMode?) container.PosEntryMode).IsECommerce();
            }
        }

        /// <summary>
        /// Special condition if the transaction is an e-commerce transaction AND the PAN is not present.
        /// </summary>
        public class WhenECommerceAndPanIsNotPresent : WhenECommerce
        {
            /// <summary>
            /// Should the element be required?
            /// </summary>
            /// <param name="instance">The instance</param>
            public override bool DoesApply(Ep2Container instance)
            {
                // Only records classified as e-commerce continue.
                if (base.DoesApply(instance))
                {
                    if (!(instance is BatchDataFinancial))
                    {
                        // A foreign container, which the base accepts, is rejected at this step.
                        return false;
                    }

                    // The e-commerce card number is needed only while ApplicationPan is null. This
                    // pairs with WhenNotCAPNotReferenceBased, so either card element being set
                    // satisfies the other's requirement.
                    return ((BatchDataFinancial) instance).ApplicationPan == null;
                }

                return false;
            }
        }

        /// <summary>
        ///  Special condition if the contactless kernel is neither kernel 3 nor kernel 7 and the tx is not reference based
        /// </summary>
        public class WhenIsNotKernel3OrKernel7AndNotReferenceBased : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// Should the element be required?
            /// </summary>
            /// <param name="instance">The instance</param>
            public bool DoesApply(Ep2Container instance)
            {
                var batchDataFinancial = instance as BatchDataFinancial;
                // A missing container, a null kernel id and an empty array all yield false, so CVM
                // results are required only once a kernel id with at least one byte is present.
                if (batchDataFinancial == null || batchDataFinancial.ContactlessKernelId == null
                    || batchDataFinancial.ContactlessKernelId.Length == 0)
                {
                    return false;
                }

                // The IsKernel3 and IsKernel7 extensions classify the kernel bytes; any other
                // kernel, combined with an entry mode other than 20, makes CVM results mandatory.
                return
                (!batchDataFinancial.ContactlessKernelId.IsKernel3() &&

                    !batchDataFinancial.ContactlessKernelId.IsKernel7() &&
                    batchDataFinancial.PosEntryMode != 20);
            }
        }
    }
}
