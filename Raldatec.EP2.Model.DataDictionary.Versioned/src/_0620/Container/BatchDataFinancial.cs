/*
 * Describes one financial batch data record as a set of properties whose attributes drive
 * validation and XML or stream mapping. Range, length and pattern attributes bound each value,
 * condition codes mark each element mandatory or optional, and Ep2XmlItem gives each element its
 * name. The three nested IWhen classes make some mandatory rules depend on other properties of the
 * same instance. The two card-number elements are encrypted values marked not to be decrypted and
 * to be re-encrypted with a PAN encryption key type.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container
{
    /// <summary>
    /// The XPath strings on ApplicationPan and ECommerceCardNumber both start at ep2:bdfin, so
    /// renaming this element name means updating them too.
    /// </summary>
    [Ep2XmlItem(Name = "bdfin")]
    [Ep2StreamItem(TreatAsDom = true, SerializeAsSeperateItem = true)]
    public class BatchDataFinancial : Ep2Container
    {
        /// <summary>
        /// The bound is 99,999,999,999, which allows up to eleven digits. The property is a
        /// non-nullable long, so an unset value is 0 and still falls inside the range.
        /// </summary>
        [Range(0, 9.9999999999E+10)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }
        /// <summary>
        /// MaxLength passes a null array, so when this optional element is absent no length check
        /// applies. When it is set, it holds at most one byte.
        /// </summary>
        [MaxLength(1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqPubKeyInd")]
        public byte[] AcquirerPublicKeyIndex { get; set; }
        /// <summary>
        /// Together, MinLength and MaxLength require exactly 8 bytes whenever the array is set. A
        /// null array passes both checks.
        /// </summary>
        [MinLength(8)]
        [MaxLength(8)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqTC")]
        public byte[] AcquirerTransactionCertificate { get; set; }
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AddInfo")]
        public AdditionalInfo AdditionalInfo { get; set; }
        /// <summary>
        /// The amount fields share the range 0 to 10,000,000,000,000,000. A null value skips the
        /// Range check, so absence is governed only by the Optional condition code.
        /// </summary>
        [Range(0, 1E+16)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AmtAuth")]
        public long? AmountAuthorised { get; set; }
        [Range(0, 1E+16)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AmtOther")]
        public long? AmountOther { get; set; }
        [Range(0, 1E+16)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AmtRemaining")]
        public long? AmountRemaining { get; set; }
        [Range(0, 9.99999999999E+11)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AppConfVersion")]
        public long? ApplicationConfigurationVersion { get; set; }
        [MaxLength(8)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AC")]
        public byte[] ApplicationCryptogram { get; set; }
        /// <summary>
        /// The pattern is YYMMDD with the whole group optional, so an empty string matches. For
        /// example, 251231 passes and 251331 fails on month 13. Day 01 to 31 is accepted whatever
        /// the month.
        /// </summary>
        [RegularExpression(@"^((\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AppEffDate")]
        public string ApplicationEffectiveDate { get; set; }
        /// <summary>
        /// Same YYMMDD pattern as the effective date. It is mandatory only when WhenNotCAP applies,
        /// that is, when ECommerceCardNumber is null.
        /// </summary>
        [RegularExpression(@"^((\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        [Ep2ConditionCode(typeof (WhenNotCAP), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AppExpDate")]
        public string ApplicationExpirationDate { get; set; }
        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }
        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AppIntProf")]
        public byte[] ApplicationInterchangeProfile { get; set; }
        /// <summary>
        /// Accepts two-digit values 0 to 99. Null skips the range check.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AppPANSeq")]
        public short? ApplicationPanSequenceNumber { get; set; }
        /// <summary>
        /// The XPath must match the AppPAN element name and the bdfin container name. The element
        /// is mandatory only when ECommerceCardNumber is null. With the reverse rule on
        /// ECommerceCardNumber, at least one of the two card numbers is demanded. If both are null,
        /// both become mandatory and validation fails either way.
        /// </summary>
        [Ep2EncryptedDataElement(DoNotDecrypt = true,
            XPath = "//ep2:bdfin/ep2:AppPAN",
            Reencrypt = true,
            ReencryptionKeyType = KeyType.PanEncryptionKey)]
        [Ep2XmlItem(Name = "AppPAN")]
        [Ep2ConditionCode(typeof (WhenNotCAP), Ep2ConditionCode.Mandatory, Direction.Any)]
        public Ep2EncryptedDataElement<string> ApplicationPan { get; set; }
        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ATC")]
        public byte[] ApplicationTransactionCounter { get; set; }
        /// <summary>
        /// Up to six characters: letters and digits first, then only trailing spaces. For example,
        /// "AB12  " passes, while "A B" fails because a space can only come at the end. An empty
        /// string passes.
        /// </summary>
        [StringLength(6)]
        [RegularExpression(@"^[A-Za-z0-9]*[ ]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AuthC")]
        public string AuthorisationCode { get; set; }
        /// <summary>
        /// At most two characters, letters and digits only, with no spaces allowed, unlike the
        /// authorisation code.
        /// </summary>
        [StringLength(2)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AuthRespC")]
        public string AuthorisationResponseCode { get; set; }
        /// <summary>
        /// Mandatory on a nullable short: Range ignores null, so presence is enforced only through
        /// the condition code.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AuthReslt")]
        public short? AuthorisationResult { get; set; }
        /// <summary>
        /// The character class allows code points 0x00 to 0x7E and 0xA0 to 0xFF, so DEL and 0x7F to
        /// 0x9F are rejected. The pipe inside the brackets is a literal character that already lies
        /// in the first range. MaxLength limits the string to 16 characters.
        /// </summary>
        [MaxLength(16)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "BrandDom")]
        public string BrandDomestic { get; set; }
        [MaxLength(16)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "Brand")]
        public string Brand { get; set; }
        [MaxLength(32)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CtlessCED")]
        public byte[] ContactlessCustomerExclusiveData { get; set; }
        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CtlessFFI")]
        public byte[] ContactlessFormFactorIndicator { get; set; }
        [MaxLength(3)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CtlessTrmCap")]
        public byte[] ContactlessTerminalCapabilities { get; set; }
        [MaxLength(32)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "Ctless3rdPartyData")]
        public byte[] ContactlessThirdPartyData { get; set; }
        [MaxLength(1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CryptInfo")]
        public byte[] CryptogramInformationData { get; set; }
        [MaxLength(3)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CVMRes")]
        public byte[] CardholderVerificationMethodResults { get; set; }
        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "DAC")]
        public byte[] DataAuthenticationCode { get; set; }
        /// <summary>
        /// Mandatory only when ApplicationPan is null (see WhenPanIsNotPresent). If ApplicationPan
        /// is set, this element may be absent.
        /// </summary>
        [Ep2EncryptedDataElement(DoNotDecrypt = true,
            XPath = "//ep2:bdfin/ep2:EComCardNumber",
            Reencrypt = true,
            ReencryptionKeyType = KeyType.PanEncryptionKey)]
        [Ep2XmlItem(Name = "EComCardNumber")]
        [Ep2ConditionCode(typeof (WhenPanIsNotPresent), Ep2ConditionCode.Mandatory, Direction.Any)]
        public Ep2EncryptedDataElement<string> ECommerceCardNumber { get; set; }
        /// <summary>
        /// Either empty or exactly one letter or digit.
        /// </summary>
        [StringLength(1)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ECI")]
        public string ElectronicCommerceIndicator { get; set; }
        [MaxLength(8)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ICCDynNum")]
        public byte[] ICCDynamicNumber { get; set; }
        [MaxLength(32)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "IAD")]
        public byte[] IssuerApplicationData { get; set; }
        [MaxLength(256)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "IssScrptRes")]
        public byte[] IssuerScriptResults { get; set; }
        /// <summary>
        /// Mandatory, but a null value still passes the 0 to 99 range check. Presence rests on the
        /// condition code.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MsgType")]
        public short? MessageType { get; set; }
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "OrignResEMVD")]
        public OriginalReservationEmvData OriginalReservationEmvData { get; set; }
        /// <summary>
        /// Allows up to eight digits, 0 to 99,999,999, matching TransactionSequenceCounter.
        /// </summary>
        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "OrignTrxSeqCnt")]
        public int? OriginalTransactionSequenceCounter { get; set; }
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "POSEntry")]
        public short? PosEntryMode { get; set; }
        /// <summary>
        /// Unlike the other nested containers, this one carries no Ep2XmlItem name.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public ProductRecords ProductRecords { get; set; }
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "SC")]
        public int? ServiceCode { get; set; }
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "RestrictionsAID")]
        public RestrictionsPerAid RestrictionsPerAid { get; set; }
        [MaxLength(248)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "SessKeyCryp")]
        public byte[] SessionKeyCryptogram { get; set; }
        /// <summary>
        /// Four uppercase letters or digits followed by four digits. For example, AB1C2345 passes,
        /// while ab1c2345 fails on lowercase. There is no optional group here, so an empty string
        /// fails, unlike the date and time fields.
        /// </summary>
        [RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }
        /// <summary>
        /// Mandatory unless WhenNotECommerce finds an e-commerce POS entry mode.
        /// </summary>
        [MaxLength(5)]
        [Ep2ConditionCode(typeof (WhenNotECommerce), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TVR")]
        public byte[] TerminalVerificationResults { get; set; }
        [Range(0, 1E+16)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxAmt")]
        public long? TransactionAmount { get; set; }
        /// <summary>
        /// A non-nullable short, so an unset value reads as 0 and satisfies both Range and
        /// Mandatory.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxCurrC")]
        public short TransactionCurrencyCode { get; set; }
        /// <summary>
        /// Checked as an eight-digit year, month and day string in the yyyyMMdd format.
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxDate")]
        public string TransactionDate { get; set; }
        [Range(0, 9.9999999999E+10)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxRefNum")]
        public long? TransactionReferenceNumber { get; set; }
        /// <summary>
        /// A non-nullable int, so an unset counter is 0 and still passes the 0 to 99,999,999 range.
        /// </summary>
        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        public int TransactionSequenceCounter { get; set; }
        /// <summary>
        /// HHmmss with hours 00 to 23. For example, 235959 passes and 240000 fails. The group is
        /// optional, so an empty string also matches the pattern even though the element is
        /// mandatory.
        /// </summary>
        [RegularExpression(@"^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxTime")]
        public string TransactionTime { get; set; }
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxTypeExt")]
        public short? TransactionTypeExtension { get; set; }
        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "Unpred")]
        public byte[] UnpredictableNumber { get; set; }
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "Wallet")]
        public Wallet Wallet { get; set; }

        /// <summary>
        /// Makes ECommerceCardNumber mandatory only when no ApplicationPan is set. For any other
        /// container type it returns false, so the rule never fires there.
        /// </summary>
        public class WhenPanIsNotPresent : Ep2ConditionCodeAttribute.IWhen
        {
            public virtual bool DoesApply(Ep2Container instance)
            {
                if (!(instance is BatchDataFinancial))
                {
                    return false;
                }

                return ((BatchDataFinancial) instance).ApplicationPan == null;
            }
        }

        /// <summary>
        /// Drives the mandatory rule on ApplicationPan and ApplicationExpirationDate: both are
        /// required only when ECommerceCardNumber is null. For any other container type it returns
        /// false.
        /// </summary>
        public class WhenNotCAP : Ep2ConditionCodeAttribute.IWhen
        {
            public virtual bool DoesApply(Ep2Container instance)
            {
                if (!(instance is BatchDataFinancial))
                {
                    return false;
                }

                return ((BatchDataFinancial) instance).ECommerceCardNumber == null;
            }
        }

        /// <summary>
        /// Unlike the other two conditions, this returns true for a non-BatchDataFinancial
        /// instance, so the mandatory rule it guards applies there by default.
        /// </summary>
        public class WhenNotECommerce : Ep2ConditionCodeAttribute.IWhen
        {
            public virtual bool DoesApply(Ep2Container instance)
            {
                if (!(instance is BatchDataFinancial))
                {
                    return true;
                }

                // A present short entry mode is cast to the PosEntryMode enum. A missing one
                // becomes a null enum value. IsECommerce then decides, and its handling of null
                // sets the outcome when PosEntryMode is unset. The result is negated, so an
                // e-commerce entry mode switches the TVR requirement off.
                return
                    !(((BatchDataFinancial) instance).PosEntryMode.HasValue
                        ? (PosEntryMode?) ((BatchDataFinancial) instance).PosEntryMode
                        : null).IsECommerce();
            }
        }
    }
}
