/*
 * Defines the financial record of a batch as a data container whose properties each carry three
 * kinds of metadata: value checks from DataAnnotations or custom attributes, an Ep2ConditionCode
 * that marks the field as optional or mandatory, and the element name used for its XML item. The
 * class attributes name the container "bdfin" and flag it to be treated as a DOM and serialized as
 * a separate stream item. Some fields are mandatory only under a condition. Those conditions are
 * the nested IWhen classes, which take the container instance and inspect its other fields. Two of
 * them refer to each other's card-number field, so ApplicationPan and ECommerceCardNumber each
 * become mandatory when the other one is null.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using Raldatec.EP2.Model.Security;
using Ep2ConditionCode = Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container
{
    [Ep2StreamItem(TreatAsDom = true, SerializeAsSeperateItem = true)]
    [Ep2XmlItem(Name = "bdfin")]
    public class BatchDataFinancial : Ep2Container
    {
        /// <summary>
        /// Non-nullable, so it always holds a value, 0 by default, and 0 is inside the range; the
        /// range allows up to eleven decimal digits.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AcqID")]
        public Int64 AcquirerId { get; set; }

        [MaxLength(1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AcqPubKeyInd")]
        public byte[] AcquirerPublicKeyIndex { get; set; }

        /// <summary>
        /// The equal min and max lengths require exactly 8 bytes when the array is set;
        /// DataAnnotations length checks accept null, and the Optional code permits the field to be
        /// left out.
        /// </summary>
        [MinLength(8)]
        [MaxLength(8)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AcqTC")]
        public byte[] AcquirerTransactionCertificate { get; set; }

        [Range(0, 9999999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AmtAuth")]
        public Int64? AmountAuthorised { get; set; }

        [Range(0, 9999999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AmtOther")]
        public Int64? AmountOther { get; set; }

        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AppConfVersion")]
        public Int64? ApplicationConfigurationVersion { get; set; }

        [MaxLength(8)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AC")]
        public byte[] ApplicationCryptogram { get; set; }

        /// <summary>
        /// Accepts either an empty string or six digits in the form two-digit year, month 01–12,
        /// day 01–31; the day is checked against 01–31 only, not against the month.
        /// </summary>
        [RegularExpression(@"^((\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AppEffDate")]
        public string ApplicationEffectiveDate { get; set; }

        /// <summary>
        /// Made mandatory by WhenNotCAP, which holds only while ECommerceCardNumber is null.
        /// </summary>
        [RegularExpression(@"^((\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        [Ep2ConditionCode(typeof(WhenNotCAP), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AppExpDate")]
        public string ApplicationExpirationDate { get; set; }

        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }

        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AppIntProf")]
        public byte[] ApplicationInterchangeProfile { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AppPANSeq")]
        public Int16? ApplicationPanSequenceNumber { get; set; }

        /// <summary>
        /// The attribute requests no decryption and re-encryption under the PAN encryption key,
        /// with the XPath locating the AppPAN element inside bdfin; the same settings are used for
        /// ECommerceCardNumber.
        /// </summary>
        [Ep2EncryptedDataElement(DoNotDecrypt = true, XPath = "//ep2:bdfin/ep2:AppPAN", Reencrypt = true, ReencryptionKeyType = KeyType.PanEncryptionKey)]
        [Ep2XmlItem(Name = "AppPAN")]
        [Ep2ConditionCode(typeof(WhenNotCAP), Ep2ConditionCode.Mandatory)]
        public Ep2EncryptedDataElement<string> ApplicationPan { get; set; }

        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "ATC")]
        public byte[] ApplicationTransactionCounter { get; set; }

        /// <summary>
        /// At most six characters: letters and digits followed only by trailing spaces, so "A1B2  "
        /// passes but "A1 B2" does not.
        /// </summary>
        [StringLength(6)]
        [RegularExpression(@"^[A-Za-z0-9]*[ ]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AuthC")]
        public string AuthorisationCode { get; set; }

        [StringLength(2)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory)]
        [Ep2XmlItem(Name = "AuthRespC")]
        public string AuthorisationResponseCode { get; set; }

        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AuthReslt")]
        public Int16? AuthorisationResult { get; set; }

        /// <summary>
        /// The character class admits U+0000–U+007E and U+00A0–U+00FF, which excludes U+007F–U+009F
        /// and everything above the Latin-1 range; the same pattern applies to Brand.
        /// </summary>
        [MaxLength(16)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "BrandDom")]
        public string BrandDomestic { get; set; }

        [MaxLength(16)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "Brand")]
        public string Brand { get; set; }

        [MaxLength(32)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "CtlessCED")]
        public byte[] ContactlessCustomerExclusiveData { get; set; }

        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "CtlessFFI")]
        public byte[] ContactlessFormFactorIndicator { get; set; }

        [MaxLength(3)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "CtlessTrmCap")]
        public byte[] ContactlessTerminalCapabilities { get; set; }

        [MaxLength(32)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "Ctless3rdPartyData")]
        public byte[] ContactlessThirdPartyData { get; set; }

        [MaxLength(1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "CryptInfo")]
        public byte[] CryptogramInformationData { get; set; }

        [MaxLength(3)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "CVMRes")]
        public byte[] CardholderVerificationMethodResults { get; set; }

        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "DAC")]
        public byte[] DataAuthenticationCode { get; set; }

        /// <summary>
        /// Made mandatory by WhenPanIsNotPresent when ApplicationPan is null, which is the
        /// counterpart of the condition on ApplicationPan.
        /// </summary>
        [Ep2EncryptedDataElement(DoNotDecrypt = true, XPath = "//ep2:bdfin/ep2:EComCardNumber", Reencrypt = true, ReencryptionKeyType = KeyType.PanEncryptionKey)]
        [Ep2XmlItem(Name = "EComCardNumber")]
        [Ep2ConditionCode(typeof(WhenPanIsNotPresent), Ep2ConditionCode.Mandatory)]
        public Ep2EncryptedDataElement<string> ECommerceCardNumber { get; set; }

        [StringLength(1)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "ECI")]
        public string ElectronicCommerceIndicator { get; set; }

        [MaxLength(8)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "ICCDynNum")]
        public byte[] ICCDynamicNumber { get; set; }

        [MaxLength(32)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "IAD")]
        public byte[] IssuerApplicationData { get; set; }

        [MaxLength(256)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "IssScrptRes")]
        public byte[] IssuerScriptResults { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "MsgType")]
        public Int16? MessageType { get; set; }

        /// <summary>
        /// ValidateEp2Container marks this nested container for validation as well, in addition to
        /// the checks on this level.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "OrignResEMVD")]
        public OriginalReservationEmvData OriginalReservationEmvData { get; set; }

        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "OrignTrxSeqCnt")]
        public Int32? OriginalTransactionSequenceCounter { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "POSEntry")]
        public Int16? PosEntryMode { get; set; }

        /// <summary>
        /// Unlike the other members, this one has no Ep2XmlItem name.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public ProductRecords ProductRecords { get; set; }

        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "SC")]
        public Int32? ServiceCode { get; set; }

        [MaxLength(248)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "SessKeyCryp")]
        public byte[] SessionKeyCryptogram { get; set; }

        /// <summary>
        /// Exactly eight characters: four uppercase letters or digits, then four digits, e.g.
        /// "AB120001"; lowercase letters and empty strings fail.
        /// </summary>
        [RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        /// <summary>
        /// Mandatory only while WhenNotECommerce holds, which depends on PosEntryMode.
        /// </summary>
        [MaxLength(5)]
        [Ep2ConditionCode(typeof(WhenNotECommerce), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TVR")]
        public byte[] TerminalVerificationResults { get; set; }

        [Range(0, 9999999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxAmt")]
        public Int64? TransactionAmount { get; set; }

        /// <summary>
        /// Non-nullable like AcquirerId, so a missing value reads as 0 and still satisfies the
        /// range.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxCurrC")]
        public Int16 TransactionCurrencyCode { get; set; }

        /// <summary>
        /// The custom validator receives the format "yyyyMMdd", which is an eight-digit date with a
        /// four-digit year, unlike the six-digit application dates.
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxDate")]
        public string TransactionDate { get; set; }

        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "TrxRefNum")]
        public Int64? TransactionReferenceNumber { get; set; }

        /// <summary>
        /// Non-nullable, so it defaults to 0, which is within its range of up to eight digits.
        /// </summary>
        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        public Int32 TransactionSequenceCounter { get; set; }
        
        /// <summary>
        /// Either empty or six digits in HHmmss form, with hours 00–23 and minutes and seconds
        /// 00–59; "235959" passes, "240000" fails.
        /// </summary>
        [RegularExpression(@"^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxTime")]
        public string TransactionTime { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxTypeExt")]
        public Int16? TransactionTypeExtension { get; set; }

        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "Unpred")]
        public byte[] UnpredictableNumber { get; set; }

        /// <summary>
        /// Used as the condition for ApplicationExpirationDate and ApplicationPan.
        /// </summary>
        public class WhenNotCAP : Ep2ConditionCodeAttribute.IWhen
        {
            public virtual bool DoesApply(Ep2Container instance)
            {
                // For any container that is not a BatchDataFinancial, the condition does not
                // apply.
                if (!(instance is BatchDataFinancial))
                    return false;

                // Holds when no e-commerce card number is set; an empty but non-null element still
                // counts as present.
                return ((BatchDataFinancial) instance).ECommerceCardNumber == null;
            }
        }

        public class WhenNotECommerce : Ep2ConditionCodeAttribute.IWhen
        {
            public virtual bool DoesApply(Ep2Container instance)
            {
                // Unlike the other two conditions, a foreign container type yields true here, so
                // for such an instance the condition applies.
                if (!(instance is BatchDataFinancial))
                    return true;

                // The nullable Int16 is converted to the nullable PosEntryMode enum so that the
                // IsECommerce extension can be called on it, and the result is negated. A null
                // PosEntryMode stays null through the conversion, so the outcome for null depends
                // on IsECommerce.
                return !((PosEntryMode?) ((BatchDataFinancial) instance).PosEntryMode).IsECommerce();
            }
        }

        /// <summary>
        /// Used as the condition for ECommerceCardNumber.
        /// </summary>
        public class WhenPanIsNotPresent : Ep2ConditionCodeAttribute.IWhen
        {
            public virtual bool DoesApply(Ep2Container instance)
            {
                if (!(instance is BatchDataFinancial))
                    return false;

                // Holds when ApplicationPan is null. Together with WhenNotCAP, this makes the two
                // card-number fields depend on each other.
                return ((BatchDataFinancial) instance).ApplicationPan == null;
            }
        }
    }
}
