/*
 * Defines a batch's financial record as a serializable container. Each property carries
 * DataAnnotations limits on its value, an Ep2ConditionCode saying whether it is mandatory or
 * optional in either direction, and the XML element name it maps to. Three nested IWhen types are
 * named by type in some condition attributes and, given the container, decide whether that
 * property's Mandatory code is in force. Two of them read ApplicationPan and ECommerceCardNumber,
 * so each card-number field is demanded only while the other is absent; the third reads
 * PosEntryMode.
 */
using System;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.Security;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container
{
    /// <summary>
    /// The element name bdfin also appears in the XPath of both encrypted card-number properties,
    /// so renaming it here means changing those XPath strings too.
    /// </summary>
    [Ep2XmlItem(Name = "bdfin")]
    [Ep2StreamItem(TreatAsDom = true, SerializeAsSeperateItem = true)]
    public class BatchDataFinancial : Ep2Container
    {
        /// <summary>
        /// The Range upper bound allows up to eleven decimal digits. Because the property is a
        /// non-nullable Int64, an unset value reads as 0, which lies inside the range.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "AcqID")]
        public Int64 AcquirerId { get; set; }
        /// <summary>
        /// MaxLength on a byte array limits its element count, so this index holds at most one
        /// byte. A null array passes MaxLength and MinLength checks.
        /// </summary>
        [MaxLength(1)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "AcqPubKeyInd")]
        public byte[] AcquirerPublicKeyIndex { get; set; }
        /// <summary>
        /// MinLength and MaxLength of 8 together demand exactly eight bytes whenever the array is
        /// set, while null still passes both checks.
        /// </summary>
        [MinLength(8)]
        [MaxLength(8)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "AcqTC")]
        public byte[] AcquirerTransactionCertificate { get; set; }
        /// <summary>
        /// Being nullable, an unset authorised amount is null rather than 0, unlike AcquirerId.
        /// </summary>
        [Range(0, 9999999999999999)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "AmtAuth")]
        public Int64? AmountAuthorised { get; set; }
        [MaxLength(8)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "AC")]
        public byte[] ApplicationCryptogram { get; set; }
        /// <summary>
        /// The pattern accepts six digits read as a two-digit year, a month from 01 to 12 and a day
        /// from 01 to 31, for example 251231. Because the outer group is optional, the empty string
        /// also matches.
        /// </summary>
        [RegularExpression("^((\\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "AppEffDate")]
        public string ApplicationEffectiveDate { get; set; }
        /// <summary>
        /// Uses the same six-digit pattern as the effective date. Its Mandatory code is tied to
        /// WhenNotCAP, so it is demanded only while ECommerceCardNumber is null.
        /// </summary>
        [RegularExpression("^((\\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        [Ep2ConditionCode(typeof(WhenNotCAP), Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "AppExpDate")]
        public string ApplicationExpirationDate { get; set; }
        [MaxLength(16)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }
        [MaxLength(2)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "AppIntProf")]
        public byte[] ApplicationInterchangeProfile { get; set; }
        [Range(0, 99)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "AppPANSeq")]
        public Int16? ApplicationPanSequenceNumber { get; set; }
        /// <summary>
        /// The attribute locates the AppPAN element under bdfin by XPath and marks it for
        /// re-encryption under the PAN encryption key, with DoNotDecrypt set. The Mandatory code
        /// depends on WhenNotCAP, so the PAN is demanded only when no e-commerce card number is
        /// set.
        /// </summary>
        [Ep2EncryptedDataElement(XPath = "//ep2:bdfin/ep2:AppPAN", Reencrypt = true, ReencryptionKeyType = KeyType.PanEncryptionKey, DoNotDecrypt = true)]
        [Ep2XmlItem(Name = "AppPAN")]
        [Ep2ConditionCode(typeof(WhenNotCAP), Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any)]
        public Ep2EncryptedDataElement<String> ApplicationPan { get; set; }
        [MaxLength(2)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "ATC")]
        public byte[] ApplicationTransactionCounter { get; set; }
        /// <summary>
        /// StringLength caps the code at six characters, and the pattern allows letters and digits
        /// followed only by trailing spaces. So A1B2 plus two spaces passes, while A B fails
        /// because a letter follows a space.
        /// </summary>
        [StringLength(6)]
        [RegularExpression("^[A-Za-z0-9]*[ ]*$")]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "AuthC")]
        public string AuthorisationCode { get; set; }
        /// <summary>
        /// Holds up to two letters or digits, and the empty string also matches the pattern. Its
        /// code is TagMandatory rather than the Mandatory code used by the other required fields.
        /// </summary>
        [StringLength(2)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.TagMandatory, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "AuthRespC")]
        public string AuthorisationResponseCode { get; set; }
        [Range(0, 999)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "AuthReslt")]
        public Int16? AuthorisationResult { get; set; }
        [Range(0, 999999)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "AuthTimeMeas")]
        public Int64? AuthorisationTimeMeasurement { get; set; }
        /// <summary>
        /// The character class admits code points 0000 to 007E and 00A0 to 00FF. MaxLength on a
        /// string limits its character count, here to 16.
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2XmlItem(Name = "BrandDom")]
        public string BrandDomestic { get; set; }
        [MaxLength(16)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2XmlItem(Name = "Brand")]
        public string Brand { get; set; }
        [MaxLength(1)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "CryptInfo")]
        public byte[] CryptogramInformationData { get; set; }
        [MaxLength(3)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "CVMRes")]
        public byte[] CardholderVerificationMethodResults { get; set; }
        [MaxLength(2)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "DAC")]
        public byte[] DataAuthenticationCode { get; set; }
        /// <summary>
        /// Mirrors ApplicationPan with the same re-encryption settings on its own XPath.
        /// WhenPanIsNotPresent makes it mandatory only while ApplicationPan is null, so a record
        /// holding neither card number has both demanded.
        /// </summary>
        [Ep2EncryptedDataElement(XPath = "//ep2:bdfin/ep2:EComCardNumber", Reencrypt = true, ReencryptionKeyType = KeyType.PanEncryptionKey, DoNotDecrypt = true)]
        [Ep2XmlItem(Name = "EComCardNumber")]
        [Ep2ConditionCode(typeof(WhenPanIsNotPresent), Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any)]
        public Ep2EncryptedDataElement<String> ECommerceCardNumber { get; set; }
        [StringLength(1)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2XmlItem(Name = "ECI")]
        public string ElectronicCommerceIndicator { get; set; }
        [MaxLength(8)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "ICCDynNum")]
        public byte[] ICCDynamicNumber { get; set; }
        [MaxLength(32)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "IAD")]
        public byte[] IssuerApplicationData { get; set; }
        [MaxLength(256)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "IssScrptRes")]
        public byte[] IssuerScriptResults { get; set; }
        [Range(0, 99)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "MsgType")]
        public Int16? MessageType { get; set; }
        [Range(0, 99)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "POSEntry")]
        public Int16? PosEntryMode { get; set; }
        /// <summary>
        /// Unlike the scalar properties, this one has no Ep2XmlItem name and carries
        /// ValidateEp2Container in place of value limits.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any)]
        public ProductRecords ProductRecords { get; set; }
        [Range(0, 999)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "SC")]
        public int? ServiceCode { get; set; }
        /// <summary>
        /// The session key cryptogram is mandatory and at most 248 bytes. MaxLength alone sets no
        /// lower bound, so an empty array passes that check.
        /// </summary>
        [MaxLength(248)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "SessKeyCryp")]
        public byte[] SessionKeyCryptogram { get; set; }
        /// <summary>
        /// The pattern requires exactly eight characters: four uppercase letters or digits, then
        /// four digits, such as AB12 followed by 3456. Lowercase letters or an empty string fail.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }
        /// <summary>
        /// Only this property uses WhenNotECommerce, so these results (up to five bytes) are
        /// demanded unless the entry mode counts as e-commerce.
        /// </summary>
        [MaxLength(5)]
        [Ep2ConditionCode(typeof(WhenNotECommerce), Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "TVR")]
        public byte[] TerminalVerificationResults { get; set; }
        [Range(0, 9999999999999999)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "TrxAmt")]
        public Int64? TransactionAmount { get; set; }
        [Range(0, 999)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "TrxCurrC")]
        public Int16 TransactionCurrencyCode { get; set; }
        /// <summary>
        /// The value is a string checked against the yyyyMMdd format: a four-digit year, a
        /// two-digit month and a two-digit day with no separators.
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "TrxDate")]
        public string TransactionDate { get; set; }
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "TrxRefNum")]
        public Int64? TransactionReferenceNumber { get; set; }
        [Range(0, 99999999)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        public int TransactionSequenceCounter { get; set; }
        /// <summary>
        /// The pattern reads six digits as an hour from 00 to 23, then a minute and a second from
        /// 00 to 59, so 235959 passes and 240000 fails. The optional group lets an empty string
        /// through the pattern even though the condition code is Mandatory.
        /// </summary>
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "TrxTime")]
        public string TransactionTime { get; set; }
        [Range(0, 99)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "TrxTypeExt")]
        public Int16? TransactionTypeExtension { get; set; }
        [MaxLength(4)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional, Enums.Direction.Any)]
        [Ep2XmlItem(Name = "Unpred")]
        public byte[] UnpredictableNumber { get; set; }

        #region Nested classes

        // Note that as we are forced to configure Ep2ConditionCode attribute to use a Type rather
        // then an instance (deserialization scenario), then we cannot have any class properties. 
        // While it would have been more efficient to have static persistent data, we are forced 
        // to duplicate code.

        public class WhenNotCAP : Ep2ConditionCodeAttribute.IWhen
        {
            #region IWhen Members

            /// <summary>
            /// Returns true only for a BatchDataFinancial whose ECommerceCardNumber is null. Any
            /// other instance, including null, gives false, so the attached Mandatory code does not
            /// apply to it.
            /// </summary>
            public virtual bool DoesApply(Ep2Container instance)
            {
                // The short-circuit || means the cast in the second operand runs only after the
                // type test has succeeded.
                if (!(instance is BatchDataFinancial) ||
                    ((BatchDataFinancial)instance).ECommerceCardNumber != null)
                    return false;
                else
                    return true;
            }

            #endregion
        }

        public class WhenNotECommerce : Ep2ConditionCodeAttribute.IWhen
        {
            #region IWhen Members

            /// <summary>
            /// Unlike the other two checks, this one returns true for a container that is not a
            /// BatchDataFinancial, so the Mandatory code stays in force there.
            /// </summary>
            public virtual bool DoesApply(Ep2Container instance)
            {
                // For a BatchDataFinancial, the Int16? entry mode is cast to the nullable
                // PosEntryMode type, passed to IsECommerce, and the result is negated. A null
                // entry mode stays null through the cast.
                if (!(instance is BatchDataFinancial))
                    return true;
                else
                    return !((PosEntryMode?)((BatchDataFinancial)instance).PosEntryMode).IsECommerce();
            }

            #endregion
        }

        public class WhenPanIsNotPresent : Ep2ConditionCodeAttribute.IWhen
        {
            #region IWhen Members

            /// <summary>
            /// Mirrors WhenNotCAP: it returns true only for a BatchDataFinancial whose
            /// ApplicationPan is null, and false for any other instance.
            /// </summary>
            public virtual bool DoesApply(Ep2Container instance)
            {
                // As in WhenNotCAP, the type test runs first, so the cast is reached only for a
                // BatchDataFinancial.
                if (!(instance is BatchDataFinancial) ||
                    ((BatchDataFinancial)instance).ApplicationPan != null)
                    return false;
                else
                    return true;
            }

            #endregion
        }

        #endregion
    }
}
