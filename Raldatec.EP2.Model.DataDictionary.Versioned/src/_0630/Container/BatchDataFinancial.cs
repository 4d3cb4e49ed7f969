/*
 * Declares the data container serialized as the "bdfin" XML element and streamed as its own
 * DOM-treated item, holding the financial fields of a batch record. Each property carries its wire
 * name, a condition code, and DataAnnotations or encryption attributes that the surrounding
 * validation and serialization code reads. Three nested condition classes inspect other properties
 * of the same instance to decide when a conditional Mandatory code takes effect. ApplicationPan
 * and ECommerceCardNumber each become mandatory when the other is null, and
 * TerminalVerificationResults depends on PosEntryMode. The properties these conditions read must
 * be filled in before validation runs.
 */
using System;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Validation = Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container
{
    /// <summary>
    /// BatchDataFinancial contains super set of fields for most of the EP2 transactions.
    /// Most of transactions does not required all the values from this data container.
    /// </summary>
    // per DataDictionary 6.2.1 Defaults [Attributes system is ADDITIVE] :
    //       Mandatory/M   Direction/ANY	DeviationCheck/NONE 
    [Ep2XmlItem(Name = "bdfin")]
    [Ep2StreamItem(TreatAsDom = true, SerializeAsSeperateItem = true)]
    public class BatchDataFinancial : Ep2Container
    {
        /// <summary>
        /// Non-nullable long, so an unset value reads as 0, which still passes the 0..99999999999
        /// range (eleven nines); a missing value cannot be told apart from a zero by null checks.
        /// The upper bound exceeds int, which is why long is used.
        /// </summary>
        [Ep2XmlItem(Name = "AcqID")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Range(0d, 99999999999d)]
        public long AcquirerId { get; set; }

        // y      Optional/O    Direction/ANY	DeviationCheck/NONE         
        [Ep2XmlItem(Name = "AcqPubKeyInd")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [MaxLength(1)]
        public byte[] AcquirerPublicKeyIndex { get; set; }

        /// <summary>
        /// MinLength and MaxLength of 8 together pin the array to exactly 8 bytes; a 7- or 9-byte
        /// array fails validation.
        /// </summary>
        [Ep2XmlItem(Name = "AcqTC")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [MinLength(8), MaxLength(8)]
        public byte[] AcquirerTransactionCertificate { get; set; }

        // y      Optional/O    Direction/ANY	DeviationCheck/NONE           
        [Ep2XmlItem(Name = "AddInfo")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [ValidateEp2Container]
        public AdditionalInfo AdditionalInfo { get; set; }

        // y      Optional/O    Direction/ANY	DeviationCheck/NONE   
        [Ep2XmlItem(Name = "AmtAuth")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Range(0d, 999999999999d)]
        public long? AmountAuthorised { get; set; }

        // y      Optional/O    Direction/ANY	DeviationCheck/NONE                		
        [Ep2XmlItem(Name = "AmtOther")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Range(0d, 999999999999d)]
        public long? AmountOther { get; set; }

        // y      Optional/O    Direction/ANY	DeviationCheck/NONE               		
        [Ep2XmlItem(Name = "AmtRemaining")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Range(0d, 999999999999d)]
        public long? AmountRemaining { get; set; }

        // y      Optional/O    Direction/ANY	DeviationCheck/NONE                		
        [Ep2XmlItem(Name = "AppConfVersion")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Range(0d, 999999999999d)]
        public long? ApplicationConfigurationVersion { get; set; }

        // y      Optional/O    Direction/ANY	DeviationCheck/NONE        		
        [Ep2XmlItem(Name = "AC")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [MaxLength(8)]
        public byte[] ApplicationCryptogram { get; set; }

        // y      Optional/O    Direction/ANY	DeviationCheck/NONE             
        [Ep2XmlItem(Name = "AppEffDate")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [System.ComponentModel.DataAnnotations.RegularExpression("^((\\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        public string ApplicationEffectiveDate { get; set; }

        /// <summary>
        /// Mandatory only while WhenNotCAP applies, that is, while ECommerceCardNumber is null. The
        /// value is held as an encrypted element that is not decrypted, and the XPath locates it
        /// under the ep2-namespaced bdfin element. The regex attribute accepts an empty value or
        /// six digits: two digits, a month 01 to 12, then a day 01 to 31.
        /// </summary>
        [Ep2XmlItem(Name = "AppExpDate")]
        [Ep2ConditionCode(typeof(WhenNotCAP), Ep2ConditionCode.Mandatory)]
        [Ep2EncryptedDataElement(DoNotDecrypt = true, XPath = @"//ep2:bdfin/ep2:AppExpDate")]
        [Ep2EncryptedDataElementRegex(Regex = "^((\\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        public Ep2EncryptedDataElement<string> ApplicationExpirationDate { get; set; }

        /// <summary>
        /// Unconditionally mandatory, up to 16 bytes; an empty array satisfies MaxLength.
        /// </summary>
        [Ep2XmlItem(Name = "AID")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [MaxLength(16)]
        public byte[] Aid { get; set; }

        // y      Optional/O    Direction/ANY	DeviationCheck/NONE          
        [Ep2XmlItem(Name = "AppIntProf")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [MaxLength(2)]
        public byte[] ApplicationInterchangeProfile { get; set; }

        // y      Optional/O    Direction/ANY	DeviationCheck/NONE  	
        [Ep2XmlItem(Name = "AppPANSeq")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Range(0, 99)]
        public short? ApplicationPanSequenceNumber { get; set; }

        /// <summary>
        /// Mandatory under WhenNotCAP, so it is required when ECommerceCardNumber is null. It stays
        /// undecrypted but is flagged for re-encryption with the PanEncryptionKey key type. Its
        /// null state in turn drives WhenPanIsNotPresent for ECommerceCardNumber.
        /// </summary>
        [Ep2XmlItem(Name = "AppPAN")]
        [Ep2ConditionCode(typeof(WhenNotCAP), Ep2ConditionCode.Mandatory)]
        [Ep2EncryptedDataElement(ReencryptionKeyType = KeyType.PanEncryptionKey, DoNotDecrypt = true, XPath = @"//ep2:bdfin/ep2:AppPAN", Reencrypt = true)]
        public Ep2EncryptedDataElement<string> ApplicationPan { get; set; }

        // y      Optional/O    Direction/ANY	DeviationCheck/NONE    		
        [Ep2XmlItem(Name = "ATC")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [MaxLength(2)]
        public byte[] ApplicationTransactionCounter { get; set; }

        // y      Optional/O    Direction/ANY	DeviationCheck/NONE     	
        [Ep2XmlItem(Name = "AuthC")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [StringLength(6)]
        [System.ComponentModel.DataAnnotations.RegularExpression("^[A-Za-z0-9]*[ ]*$")]
        public string AuthorisationCode { get; set; }

        /// <summary>
        /// Uses TagMandatory rather than Mandatory, unlike the other required fields in this
        /// container. StringLength(2) caps the length at two characters, and the regex allows only
        /// ASCII letters and digits, including the empty string.
        /// </summary>
        [Ep2XmlItem(Name = "AuthRespC")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory)]
        [StringLength(2)]
        [System.ComponentModel.DataAnnotations.RegularExpression("^[A-Za-z0-9]*$")]
        public string AuthorisationResponseCode { get; set; }

        /// <summary>
        /// Nullable although Mandatory, so an absent value stays null instead of defaulting to 0.
        /// The accepted range is 0..999.
        /// </summary>
        [Ep2XmlItem(Name = "AuthReslt")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Range(0, 999)]
        public short? AuthorisationResult { get; set; }

        // y      Optional/O    Direction/ANY	DeviationCheck/NONE 	
        [Ep2XmlItem(Name = "BrandDom")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [MaxLength(16)]
        [System.ComponentModel.DataAnnotations.RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string BrandDomestic { get; set; }

        // y      Optional/O    Direction/ANY	DeviationCheck/NONE     	
        [Ep2XmlItem(Name = "Brand")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [MaxLength(16)]
        [System.ComponentModel.DataAnnotations.RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string Brand { get; set; }

        // n      Optional/O    Direction/ANY	DeviationCheck/NONE 	
        [Ep2XmlItem(Name = "CtlessCED")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [MaxLength(32)]
        public byte[] ContactlessCustomerExclusiveData { get; set; }

        // n      Optional/O    Direction/ANY	DeviationCheck/NONE    		
        [Ep2XmlItem(Name = "CtlessFFI")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [MaxLength(4)]
        public byte[] ContactlessFormFactorIndicator { get; set; }

        // n      Optional/O    Direction/ANY	DeviationCheck/NONE          
        [Ep2XmlItem(Name = "CtlessTrmCap")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [MaxLength(3)]
        public byte[] ContactlessTerminalCapabilities { get; set; }

        // n      Optional/O    Direction/ANY	DeviationCheck/NONE   
        [Ep2XmlItem(Name = "Ctless3rdPartyData")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [MaxLength(32)]
        public byte[] ContactlessThirdPartyData { get; set; }

        // y      Optional/O    Direction/ANY	DeviationCheck/NONE        		
        [Ep2XmlItem(Name = "CryptInfo")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [MaxLength(1)]
        public byte[] CryptogramInformationData { get; set; }

        // n      Optional/O    Direction/ANY	DeviationCheck/NONE          
        [Ep2XmlItem(Name = "CVMRes")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [MaxLength(3)]
        public byte[] CardholderVerificationMethodResults { get; set; }

        // y      Optional/O    Direction/ANY	DeviationCheck/NONE           
        [Ep2XmlItem(Name = "DAC")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [MaxLength(2)]
        public byte[] DataAuthenticationCode { get; set; }

        [Ep2XmlItem(Name = "DSXID")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [StringLength(36)]
        [System.ComponentModel.DataAnnotations.RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string DSTransactionId { get; set; }

        /// <summary>
        /// Mandatory only while WhenPanIsNotPresent applies, that is, while ApplicationPan is null.
        /// Together with the WhenNotCAP condition on ApplicationPan, this means a record with
        /// neither value set fails the mandatory check. It is re-encrypted with the same key type
        /// as ApplicationPan.
        /// </summary>
        [Ep2XmlItem(Name = "EComCardNumber")]
        [Ep2ConditionCode(typeof(WhenPanIsNotPresent), Ep2ConditionCode.Mandatory)]
        [Ep2EncryptedDataElement(ReencryptionKeyType = KeyType.PanEncryptionKey, DoNotDecrypt = true, XPath = @"//ep2:bdfin/ep2:EComCardNumber", Reencrypt = true)]
        public Ep2EncryptedDataElement<string> ECommerceCardNumber { get; set; }

        /// <summary>
        /// At most one character, restricted to an ASCII letter or digit, or empty.
        /// </summary>
        [Ep2XmlItem(Name = "ECI")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [StringLength(1)]
        [System.ComponentModel.DataAnnotations.RegularExpression("^[A-Za-z0-9]*$")]
        public string ElectronicCommerceIndicator { get; set; }

        // y      Optional/O    Direction/ANY	DeviationCheck/NONE   
        [Ep2XmlItem(Name = "ICCDynNum")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [MaxLength(8)]
        public byte[] ICCDynamicNumber { get; set; }

        // y      Optional/O    Direction/ANY	DeviationCheck/NONE         
        [Ep2XmlItem(Name = "InAppFlag")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Range(0, 1)]
        public short? InAppFlag { get; set; }

        // y      Optional/O    Direction/ANY	DeviationCheck/NONE  
        [Ep2XmlItem(Name = "IAD")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [MaxLength(32)]
        public byte[] IssuerApplicationData { get; set; }

        // y      Optional/O    Direction/ANY	DeviationCheck/NONE  	
        [Ep2XmlItem(Name = "IssScrptRes")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [MaxLength(256)]
        public byte[] IssuerScriptResults { get; set; }

        /// <summary>
        /// Optional two-digit value, 0..99.
        /// </summary>
        [Ep2XmlItem(Name = "WalletProvider")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Range(0, 99)]
        public short? WalletProvider { get; set; }

        /// <summary>
        /// Mandatory but nullable, so absence is visible as null; range 0..99.
        /// </summary>
        [Ep2XmlItem(Name = "MsgType")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Range(0, 99)]
        public short? MessageType { get; set; }

        // n      Optional/O    Direction/ANY	DeviationCheck/NONE 
        [Ep2XmlItem(Name = "OrignResEMVD")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [ValidateEp2Container]
        public OriginalReservationEmvData OriginalReservationEmvData { get; set; }

        // n      Optional/O    Direction/ANY	DeviationCheck/NONE     	
        [Ep2XmlItem(Name = "OrignTrxSeqCnt")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Range(0, 99999999)]
        public int? OriginalTransactionSequenceCounter { get; set; }

        // n      Optional/O    Direction/ANY	DeviationCheck/NONE     	
        [Ep2XmlItem(Name = "PetrolPOSData")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [ValidateEp2Container]
        public PetrolPosdData PetrolPosdData { get; set; }

        /// <summary>
        /// Read by WhenNotECommerce, which casts this short? to the nullable PosEntryMode enum to
        /// decide whether TerminalVerificationResults is required. Changing its type affects that
        /// cast.
        /// </summary>
        [Ep2XmlItem(Name = "POSEntry")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Range(0, 99)]
        public short? PosEntryMode { get; set; }

        // y      Optional/O    Direction/ANY	DeviationCheck/NONE          
        [Ep2XmlItem(Name = "POSTrmLoc")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Range(0, 1)]
        public short? PosTerminalLocation { get; set; }

        // n      Optional/O    Direction/ANY	DeviationCheck/NONE          
        [Ep2XmlItem(Name = "PrRecords")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [ValidateEp2Container]
        public ProductRecords ProductRecords { get; set; }

        // y      Optional/O    Direction/ANY	DeviationCheck/NONE 
        [Ep2XmlItem(Name = "SC")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Range(0, 999)]
        public int? ServiceCode { get; set; }

        // n      Optional/O    Direction/ANY	DeviationCheck/NONE       		
        [Ep2XmlItem(Name = "RestrictionsAID")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [ValidateEp2Container]
        public RestrictionsPerAid RestrictionsPerAid { get; set; }

        /// <summary>
        /// Mandatory byte array of up to 256 bytes; an empty array still passes MaxLength.
        /// </summary>
        [Ep2XmlItem(Name = "SessKeyCryp")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [MaxLength(256)]
        public byte[] SessionKeyCryptogram { get; set; }

        /// <summary>
        /// The regex requires exactly eight characters: four uppercase ASCII letters or digits
        /// followed by four digits. For example, "AB12" followed by "3456" passes, while lowercase
        /// letters or a letter in the last four positions fail. A null value is not rejected by
        /// RegularExpression itself, so presence rests on the Mandatory code.
        /// </summary>
        [Ep2XmlItem(Name = "TrmID")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [System.ComponentModel.DataAnnotations.RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        public string TerminalId { get; set; }

        /// <summary>
        /// Mandatory only while WhenNotECommerce applies, based on PosEntryMode; up to 5 bytes.
        /// </summary>
        [Ep2XmlItem(Name = "TVR")]
        [Ep2ConditionCode(typeof(WhenNotECommerce), Ep2ConditionCode.Mandatory)]
        [MaxLength(5)]
        public byte[] TerminalVerificationResults { get; set; }

        /// <summary>
        /// Nullable long with twelve-digit bounds, 0..999999999999, a range too wide for int.
        /// </summary>
        [Ep2XmlItem(Name = "TrxAmt")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Range(0d, 999999999999d)]
        public long? TransactionAmount { get; set; }

        /// <summary>
        /// Non-nullable short, so an unset value is 0, which lies inside 0..999.
        /// </summary>
        [Ep2XmlItem(Name = "TrxCurrC")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Range(0, 999)]
        public short TransactionCurrencyCode { get; set; }

        /// <summary>
        /// Kept as a string and checked by the custom validator against the "yyyyMMdd" pattern,
        /// eight digits with a four-digit year.
        /// </summary>
        [Ep2XmlItem(Name = "TrxDate")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Validation.ValidateDateTimeOffset("yyyyMMdd")]
        public string TransactionDate { get; set; }

        // n      Optional/O    Direction/ANY	DeviationCheck/NONE             	
        [Ep2XmlItem(Name = "TrxRefNum")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Range(0d, 99999999999d)]
        public long? TransactionReferenceNumber { get; set; }

        /// <summary>
        /// Non-nullable int, defaulting to 0 when unset; the range allows up to eight digits,
        /// 0..99999999.
        /// </summary>
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Range(0, 99999999)]
        public int TransactionSequenceCounter { get; set; }

        /// <summary>
        /// The regex accepts an empty value or six digits as hour 00 to 23, minute 00 to 59 and
        /// second 00 to 59. For example, "235959" passes and "240000" fails on the hour.
        /// </summary>
        [Ep2XmlItem(Name = "TrxTime")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [System.ComponentModel.DataAnnotations.RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        public string TransactionTime { get; set; }

        /// <summary>
        /// Mandatory nullable short, 0..99.
        /// </summary>
        [Ep2XmlItem(Name = "TrxTypeExt")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Range(0, 99)]
        public short? TransactionTypeExtension { get; set; }

        // y      Optional/O    Direction/ANY	DeviationCheck/NONE      			
        [Ep2XmlItem(Name = "Unpred")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [MaxLength(4)]
        public byte[] UnpredictableNumber { get; set; }

        /// <summary>
        /// Optional two-digit value, 0..99.
        /// </summary>
        [Ep2XmlItem(Name = "Vers3DS")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Range(0, 99)]
        public short? Version3DSecure { get; set; }

        // n      Optional/O    Direction/ANY	DeviationCheck/NONE        		
        [Ep2XmlItem(Name = "Wallet")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [ValidateEp2Container]
        public Wallet Wallet { get; set; }

        /// <summary>
        /// Condition class for TerminalVerificationResults; it applies when the record's entry mode
        /// is not judged e-commerce.
        /// </summary>
        public class WhenNotECommerce : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// Returns true when the condition holds, so that the Mandatory code attached with this
            /// type is in force.
            /// </summary>
            public virtual bool DoesApply(Ep2Container instance)
            {
                // The "as" cast yields null for any container that is not a BatchDataFinancial
                // instead of throwing.
                BatchDataFinancial batchDataFinancial = instance as BatchDataFinancial;
                if (batchDataFinancial == null)
                {
                    // For a foreign container this condition counts as applying, unlike the other
                    // two conditions, which return false in the same case.
                    return true;
                }

                // The nullable short is converted to the nullable PosEntryMode enum, and
                // IsECommerce is called on that value; a null PosEntryMode reaches IsECommerce as
                // a null enum. The result is negated, so an e-commerce entry mode makes
                // TerminalVerificationResults non-mandatory.
                return !((PosEntryMode?)batchDataFinancial.PosEntryMode).IsECommerce();
            }
        }

        /// <summary>
        /// Condition class for ApplicationPan and ApplicationExpirationDate; it depends solely on
        /// whether ECommerceCardNumber is set.
        /// </summary>
        public class WhenNotCAP : Ep2ConditionCodeAttribute.IWhen
        {
            public virtual bool DoesApply(Ep2Container instance)
            {
                // Same safe cast as the other conditions; a non-matching container gives null.
                BatchDataFinancial batchDataFinancial = instance as BatchDataFinancial;
                if (batchDataFinancial == null)
                {
                    // For a foreign container the condition does not apply, so the fields it
                    // guards are not made mandatory.
                    return false;
                }

                // Checks only for a null reference. An ECommerceCardNumber object that exists but
                // holds no value still counts as present and switches the requirement off.
                return (batchDataFinancial.ECommerceCardNumber == null);
            }
        }

        /// <summary>
        /// Condition class for ECommerceCardNumber, mirroring WhenNotCAP with the roles swapped.
        /// </summary>
        public class WhenPanIsNotPresent : Ep2ConditionCodeAttribute.IWhen
        {
            public virtual bool DoesApply(Ep2Container instance)
            {
                // The "as" cast avoids an exception when the condition is evaluated against
                // another container type.
                BatchDataFinancial batchDataFinancial = instance as BatchDataFinancial;
                if (batchDataFinancial == null)
                {
                    // Returns false for foreign containers, matching WhenNotCAP rather than
                    // WhenNotECommerce.
                    return false;
                }

                // Applies only when the ApplicationPan reference is null. For example, a record
                // with only ECommerceCardNumber set gives false here and true in WhenNotCAP, so
                // only ApplicationPan and ApplicationExpirationDate become mandatory.
                return (batchDataFinancial.ApplicationPan == null);
            }
        }

    }
}
