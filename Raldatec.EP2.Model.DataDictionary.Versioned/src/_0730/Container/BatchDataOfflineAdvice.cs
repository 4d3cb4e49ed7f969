/*
 * Defines the fields of one batch offline-advice container as attributed properties. Each property
 * carries its XML element name, a presence rule given by the condition-code attribute, and
 * DataAnnotations limits on range, length or pattern. Nested containers and the ASRPD list are
 * marked for validation in their own right. The application expiration date and the PAN are held
 * as encrypted elements, and their XPaths point back to this container's own XML name. The nested
 * IWhen classes decide conditional presence from PosEntryMode and ContactlessKernelId, and they
 * read those values at the moment a condition is evaluated.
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

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container
{
    /// <summary>
    /// The XML name bdoffad is also written into the XPath of both encrypted elements below, so
    /// renaming it here means changing those XPaths too.
    /// </summary>
    [Ep2XmlItem(Name = "bdoffad")]
    [Ep2StreamItem(
        TreatAsDom = true,
        SerializeAsSeperateItem = true
    )]
    public class BatchDataOfflineAdvice : Ep2Container
    {
        /// <summary>
        /// The maximum literal is larger than an int can hold, so the double overload of
        /// RangeAttribute is used. The property is a non-nullable long, so an unset value reads as
        /// 0 and passes this range.
        /// </summary>
        [Range(minimum: 0, maximum: 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// MaxLength on a byte array counts bytes, so this index holds zero or one byte. A null
        /// array passes MaxLength, which leaves absence to the Mandatory condition code.
        /// </summary>
        [MaxLength(length: 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqPubKeyInd")]
        public byte[] AcquirerPublicKeyIndex { get; set; }

        /// <summary>
        /// MinLength and MaxLength of 8 together require exactly eight bytes. For example, a 7-byte
        /// array fails MinLength and a 9-byte array fails MaxLength.
        /// </summary>
        [MinLength(length: 8)]
        [MaxLength(length: 8)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqTC")]
        public byte[] AcquirerTransactionCertificate { get; set; }

        /// <summary>
        /// ValidateEp2Container has the nested AdditionalInfo validated as a container of its own;
        /// the same pairing appears on every nested container below.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AddInfo")]
        public AdditionalInfo AdditionalInfo { get; set; }

        /// <summary>
        /// This is a twelve-digit ceiling: 999999999999 passes and 1000000000000 fails.
        /// RangeAttribute treats null as valid, so an absent optional amount needs no value; the
        /// same applies to the next three amounts.
        /// </summary>
        [Range(minimum: 0, maximum: 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AmtAuth")]
        public long? AmountAuthorised { get; set; }

        [Range(minimum: 0, maximum: 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AmtOther")]
        public long? AmountOther { get; set; }

        [Range(minimum: 0, maximum: 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AmtRemaining")]
        public long? AmountRemaining { get; set; }

        [Range(minimum: 0, maximum: 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AmtTip")]
        public long? AmountTip { get; set; }

        /// <summary>
        /// The currency code allows 0 to 999, while the exponent below is limited to 0 to 99.
        /// </summary>
        [Range(minimum: 0, maximum: 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AmtTipCurrC")]
        public short? AmountTipCurrencyCode { get; set; }

        [Range(minimum: 0, maximum: 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AmtTipCurrE")]
        public byte? AmountTipCurrencyExponent { get; set; }

        [Range(minimum: 0, maximum: 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AppConfVersion")]
        public long? ApplicationConfigurationVersion { get; set; }

        [MaxLength(length: 8)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AC")]
        public byte[] ApplicationCryptogram { get; set; }

        /// <summary>
        /// The whole group is optional, so an empty string matches. Otherwise the value must be six
        /// digits: a two-digit year, a month from 01 to 12 and a day from 01 to 31. For example,
        /// 250731 passes and 251301 fails on the month.
        /// </summary>
        [RegularExpression(pattern: @"^((\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AppEffDate")]
        public string ApplicationEffectiveDate { get; set; }

        /// <summary>
        /// The expiry date stays encrypted here (DoNotDecrypt); the regex is checked through the
        /// encrypted-element attribute rather than a plain RegularExpression, and the XPath points
        /// at the AppExpDate of this bdoffad container.
        /// </summary>
        [Ep2EncryptedDataElementRegex(
            Regex = @"^((\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$"
        )]
        [Ep2EncryptedDataElement(
            DoNotDecrypt = true,
            XPath = @"//ep2:bdoffad/ep2:AppExpDate"
        )]
        [Ep2ConditionCode(typeof(WhenNotReferenceBased), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AppExpDate")]
        public Ep2EncryptedDataElement<string> ApplicationExpirationDate { get; set; }

        /// <summary>
        /// WhenNotReferenceBased makes the AID mandatory only when PosEntryMode is not 20; the same
        /// rule governs the expiry date, the PAN and the TVR.
        /// </summary>
        [MaxLength(length: 16)]
        [Ep2ConditionCode(typeof(WhenNotReferenceBased), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }

        [MaxLength(length: 2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AppIntProf")]
        public byte[] ApplicationInterchangeProfile { get; set; }

        [Range(minimum: 0, maximum: 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AppPANSeq")]
        public short? ApplicationPanSequenceNumber { get; set; }

        /// <summary>
        /// Like the expiry date, the PAN stays encrypted (DoNotDecrypt). It is also flagged
        /// Reencrypt, with KeyType.PanEncryptionKey as the target key type. The XPath again names
        /// the bdoffad element.
        /// </summary>
        [Ep2EncryptedDataElement(
            DoNotDecrypt = true,
            XPath = @"//ep2:bdoffad/ep2:AppPAN",
            Reencrypt = true,
            ReencryptionKeyType = KeyType.PanEncryptionKey
        )]
        [Ep2ConditionCode(typeof(WhenNotReferenceBased), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AppPAN")]
        public Ep2EncryptedDataElement<string> ApplicationPan { get; set; }

        [MaxLength(length: 2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ATC")]
        public byte[] ApplicationTransactionCounter { get; set; }

        /// <summary>
        /// The list is written as a SetASRPD wrapper with one ASRPDData element per entry, and each
        /// entry is validated as a container of its own.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlEp2ContainerListItem(Name = "SetASRPD", ListItemXmlName = "ASRPDData")]
        public List<AsrpData> AsrpData { get; set; }

        /// <summary>
        /// The pattern allows letters and digits followed only by trailing spaces, up to six
        /// characters. AB12 and "AB12  " pass, while "A B12" fails because a letter follows a
        /// space.
        /// </summary>
        [StringLength(maximumLength: 6)]
        [RegularExpression(pattern: "^[A-Za-z0-9]*[ ]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AuthC")]
        public string AuthorisationCode { get; set; }

        /// <summary>
        /// This element uses TagMandatory instead of Mandatory. The pattern allows up to two
        /// letters or digits, for example 00 or A1.
        /// </summary>
        [StringLength(maximumLength: 2)]
        [RegularExpression(pattern: "^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AuthRespC")]
        public string AuthorisationResponseCode { get; set; }

        /// <summary>
        /// The property is nullable although Mandatory. Range accepts null, so whether a value is
        /// present is left to the condition-code check; the same holds for MessageType,
        /// TransactionAmount and TransactionTypeExtension.
        /// </summary>
        [Range(minimum: 0, maximum: 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AuthReslt")]
        public short? AuthorisationResult { get; set; }

        /// <summary>
        /// The character class admits U+0000 to U+007E and U+00A0 to U+00FF, so U+007F to U+009F
        /// and anything above U+00FF fail. On a string, MaxLength counts characters, here at most
        /// 16.
        /// </summary>
        [MaxLength(length: 16)]
        [RegularExpression(pattern: @"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "BrandDom")]
        public string BrandDomestic { get; set; }

        /// <summary>
        /// Brand uses the same character set and 16-character limit as BrandDomestic.
        /// </summary>
        [MaxLength(length: 16)]
        [RegularExpression(pattern: @"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "Brand")]
        public string Brand { get; set; }

        /// <summary>
        /// MaxLength only caps the size at 32 bytes and there is no minimum, so an empty array
        /// passes.
        /// </summary>
        [MaxLength(length: 32)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CtlessCED")]
        public byte[] ContactlessCustomerExclusiveData { get; set; }

        [MaxLength(length: 4)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CtlessFFI")]
        public byte[] ContactlessFormFactorIndicator { get; set; }

        /// <summary>
        /// This element is mandatory only when WhenIsContactless applies.
        /// WhenIsNotKernel3OrKernel7AndNotReferenceBased also inspects this value, so its contents
        /// decide whether CVMRes is required.
        /// </summary>
        [MaxLength(length: 3)]
        [Ep2ConditionCode(typeof(WhenIsContactless), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessKnlID")]
        public byte[] ContactlessKernelId { get; set; }

        [MaxLength(length: 3)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CtlessTrmCap")]
        public byte[] ContactlessTerminalCapabilities { get; set; }

        [MaxLength(length: 32)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "Ctless3rdPartyData")]
        public byte[] ContactlessThirdPartyData { get; set; }

        /// <summary>
        /// At most one byte is allowed, the same single-byte limit as AcquirerPublicKeyIndex.
        /// </summary>
        [MaxLength(length: 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CryptInfo")]
        public byte[] CryptogramInformationData { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CustomerData")]
        public CustomerData CustomerData { get; set; }

        /// <summary>
        /// This element is required only when a kernel ID is present, IsKernel3 and IsKernel7 both
        /// return false for it, and PosEntryMode is not 20. With no kernel ID, the Mandatory code
        /// does not apply to this element.
        /// </summary>
        [MaxLength(length: 3)]
        [Ep2ConditionCode(typeof(WhenIsNotKernel3OrKernel7AndNotReferenceBased), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CVMRes")]
        public byte[] CardholderVerificationMethodResults { get; set; }

        [MaxLength(length: 2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "DAC")]
        public byte[] DataAuthenticationCode { get; set; }

        [MaxLength(length: 8)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ICCDynNum")]
        public byte[] ICCDynamicNumber { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "Installment")]
        public Installment Installment { get; set; }

        [MaxLength(length: 32)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "IAD")]
        public byte[] IssuerApplicationData { get; set; }

        [Range(minimum: 0, maximum: 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "IssCntryCode")]
        public short? IssuerCountryCode { get; set; }

        [MaxLength(length: 256)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "IssScrptRes")]
        public byte[] IssuerScriptResults { get; set; }

        [Range(minimum: 0, maximum: 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MsgType")]
        public short? MessageType { get; set; }

        /// <summary>
        /// The two original-reservation containers and OriginalTransactionData are each validated
        /// on their own; none of them is tied to a condition helper.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "OrignResEMVD")]
        public OriginalReservationEmvData OriginalReservationEmvData { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "OrignResData")]
        public OriginalReservationData OriginalReservationData { get; set; }

        /// <summary>
        /// The value is up to 29 letters or digits, with no spaces or punctuation.
        /// </summary>
        [MaxLength(length: 29)]
        [RegularExpression(pattern: @"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PayAccountRef")]
        public string PaymentAccountReference { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "OrignTrxData")]
        public OriginalTransactionData OriginalTransactionData { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PetrolPOSData")]
        public PetrolPosdData PetrolPosdData { get; set; }

        /// <summary>
        /// PosEntryMode is a non-nullable short, so an unset entry mode reads 0, which is within 0
        /// to 99. All four IWhen helpers read this value, and the value 20 switches the
        /// reference-based rules.
        /// </summary>
        [Range(minimum: 0, maximum: 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "POSEntry")]
        public short PosEntryMode { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PrRecords")]
        public ProductRecords ProductRecords { get; set; }

        [Range(minimum: 0, maximum: 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "SC")]
        public int? ServiceCode { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "RestrictionsAID")]
        public RestrictionsPerAid RestrictionsPerAid { get; set; }

        /// <summary>
        /// This element is mandatory with up to 256 bytes. As with the other byte arrays, an empty
        /// array also satisfies MaxLength.
        /// </summary>
        [MaxLength(length: 256)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "SessKeyCryp")]
        public byte[] SessionKeyCryptogram { get; set; }

        /// <summary>
        /// The pattern requires eight characters: four upper-case letters or digits, then four
        /// digits. For example, AB1C1234 passes and ab1c1234 fails on case.
        /// </summary>
        [RegularExpression(pattern: @"^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        [MaxLength(length: 5)]
        [Ep2ConditionCode(typeof(WhenNotReferenceBased), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TVR")]
        public byte[] TerminalVerificationResults { get; set; }

        [MaxLength(length: 256)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TC")]
        public byte[] TokenCryptogram { get; set; }

        /// <summary>
        /// This has the same eleven-digit ceiling as AcquirerId, checked through the double
        /// overload of RangeAttribute.
        /// </summary>
        [Range(minimum: 0, maximum: 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TokenReqID")]
        public long? TokenRequestorId { get; set; }

        [Range(minimum: 0, maximum: 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxAmt")]
        public long? TransactionAmount { get; set; }

        /// <summary>
        /// This is a non-nullable short, so the default 0 passes the 0 to 999 range.
        /// </summary>
        [Range(minimum: 0, maximum: 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxCurrC")]
        public short TransactionCurrencyCode { get; set; }

        /// <summary>
        /// ValidateDateTimeOffset checks the date against yyyyMMdd, a four-digit year, unlike the
        /// two-digit-year patterns on the application dates.
        /// </summary>
        [ValidateDateTimeOffset(format: @"yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxDate")]
        public string TransactionDate { get; set; }

        [MaxLength(length: 2)]
        [RegularExpression(pattern: "^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxReasonC")]
        public string TransactionReasonCode { get; set; }

        [Range(minimum: 0, maximum: 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxRefNum")]
        public long? TransactionReferenceNumber { get; set; }

        /// <summary>
        /// The counter is a non-nullable int from 0 to 99999999, so at most eight digits; an unset
        /// counter reads 0.
        /// </summary>
        [Range(minimum: 0, maximum: 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        public int TransactionSequenceCounter { get; set; }

        /// <summary>
        /// The format is HHmmss, with hours 00 to 23 and minutes and seconds 00 to 59. For example,
        /// 235959 passes and 240000 fails. The group is optional in the pattern, so presence rests
        /// on the Mandatory code.
        /// </summary>
        [RegularExpression(pattern: @"^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxTime")]
        public string TransactionTime { get; set; }

        [Range(minimum: 0, maximum: 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxTypeExt")]
        public short? TransactionTypeExtension { get; set; }

        [MaxLength(length: 4)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "Unpred")]
        public byte[] UnpredictableNumber { get; set; }

        /// <summary>
        /// Wallet is the last element, an optional nested container validated like the others.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "Wallet")]
        public Wallet Wallet { get; set; }

        // Helpers
        public class WhenIsContactless : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// This returns true for any container other than BatchDataOfflineAdvice. For this
            /// class, the short entry mode is cast to the unversioned PosEntryMode type, and its
            /// IsContactless result decides.
            /// </summary>
            public virtual bool DoesApply(Ep2Container instance)
            {
                return !(instance is BatchDataOfflineAdvice)
                    ? true
                    : ((Unversioned.DataElements.PosEntryMode)((BatchDataOfflineAdvice)instance).PosEntryMode).IsContactless()
                    ;
            }
        }

        /// <summary>
        /// This presence rule holds only for a BatchDataOfflineAdvice whose PosEntryMode equals 20.
        /// </summary>
        public class WhenReferenceBased : Ep2ConditionCodeAttribute.IWhen
        {
            public virtual bool DoesApply(Ep2Container instance)
            {
                // Any other container type yields false here, so WhenNotReferenceBased yields true
                // for it.
                if(!(instance is BatchDataOfflineAdvice container))
                {
                    return false;
                }

                // For example, entry mode 20 gives true, while 7 or the default 0 give false.
                return container.PosEntryMode == 20;
            }
        }

        /// <summary>
        /// This class negates WhenReferenceBased. It backs the conditional Mandatory codes on
        /// AppExpDate, AID, AppPAN and TVR.
        /// </summary>
        public class WhenNotReferenceBased : WhenReferenceBased
        {
            public override bool DoesApply(Ep2Container instance)
            {
                // Trace: entry mode 20 makes the base return true, so this returns false, and
                // those four elements are not made mandatory by this condition.
                return (!base.DoesApply(instance));
            }
        }

        /// <summary>
        /// Unlike the other helpers, this DoesApply is not virtual, and it reads both
        /// ContactlessKernelId and PosEntryMode.
        /// </summary>
        public class WhenIsNotKernel3OrKernel7AndNotReferenceBased : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                // This is false for other container types and for a null or empty kernel ID.
                // Otherwise it is true only when IsKernel3 and IsKernel7 are both false and the
                // entry mode is not 20. For example, such an ID with entry mode 7 gives true, and
                // the same ID with entry mode 20 gives false.
                return (
                        instance is BatchDataOfflineAdvice &&
                        ((BatchDataOfflineAdvice)instance).ContactlessKernelId != null &&
                        ((BatchDataOfflineAdvice)instance).ContactlessKernelId.Length > 0
                    )
                    ? (
                        !((BatchDataOfflineAdvice)instance).ContactlessKernelId.IsKernel3() &&
                        !((BatchDataOfflineAdvice)instance).ContactlessKernelId.IsKernel7() &&
                        ((BatchDataOfflineAdvice)instance).PosEntryMode != 20
                    )
                    : false;
            }
        }
    }
}
