/*
 * Defines the authorisation response container. Each property is named for XML through Ep2XmlItem,
 * marked mandatory or optional by Ep2ConditionCode, and limited by DataAnnotations range, length
 * or pattern rules. Nested containers and the AsrpData list carry ValidateEp2Container, so they
 * are validated in turn. AuthorisationCode is the only member whose condition depends on another
 * value: it is tied to WhenApproved, which reads AuthorisationResult from the same instance.
 * Mandatory numeric fields are non-nullable, while most optional ones are nullable so they can
 * stay unset.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.FE
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using Common.Attributes;
    using Common.Enums;
    using Container;
    using Common;

    /// <summary>
    /// Verify information before releasing goods or services to a cardholder.
    /// </summary>
    [Ep2XmlItem(Name = "authrsp")]
    public class AuthorisationResponse : Ep2Container
    {
        /// <summary>
        /// Declared as an XML attribute named msgnum with an empty namespace and prefix, not as a
        /// child element. Being a non-nullable short, it reads 0 when unset, which lies inside
        /// 0–9999.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "msgnum", NodeType = System.Xml.XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        [Range(0, 9999)]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Non-nullable, so an unset value is 0. The upper bound allows up to 11 decimal digits.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AcqID")]
        [Range(0, 99999999999)]
        public long AcquirerId { get; set; }

        /// <summary>
        /// Unlike the members around it, this property has no Ep2XmlItem attribute.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [ValidateEp2Container]
        public AdditionalInfo AdditionalInfo { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AmtAuth")]
        [Range(0, 999999999999)]
        public long? AmountAuthorised { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AmtOther")]
        [Range(0, 999999999999)]
        public long? AmountOther { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AmtAvail")]
        [Range(0, 999999999999)]
        public long? AmountAvailable { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AmtAvailCurrC")]
        [Range(0, 999)]
        public short? AmountAvailableCurrencyCode { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AmtReservation")]
        [Range(0, 999999999999)]
        public long? AmountReservation { get; set; }

        /// <summary>
        /// The attribute names the list SetASRPD and each entry ASRPDData, and ValidateEp2Container
        /// marks the entries for nested validation.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlEp2ContainerListItem(Name = "SetASRPD", ListItemXmlName = "ASRPDData")]
        [ValidateEp2Container]
        public List<AsrpData> AsrpData { get; set; }

        /// <summary>
        /// Mandatory only when WhenApproved.DoesApply is true for this instance. The pattern allows
        /// letters and digits followed only by trailing spaces, so "AB12  " matches but "A B1" does
        /// not. StringLength caps the value at 6 characters.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenApproved), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AuthC")]
        [RegularExpression(@"^[A-Za-z0-9]*[ ]*$")]
        [StringLength(6)]
        public string AuthorisationCode { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AuthRespC")]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [StringLength(2)]
        public string AuthorisationResponseCode { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AuthReslt")]
        [Range(0, 999)]
        public short AuthorisationResult { get; set; }

        /// <summary>
        /// Either empty or six digits read as year, month 01–12 and day 01–31: "251231" matches,
        /// while "251301" fails on the month.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "BalExpDate")]
        [RegularExpression(@"^((\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        public string BalanceExpirationDate { get; set; }

        /// <summary>
        /// Allows characters 0x00–0x7E and 0xA0–0xFF and excludes 0x7F–0x9F. The | inside the class
        /// is a literal that already lies in the first range. At most 50 characters.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "Cardholder")]
        [RegularExpression(@"^[\x00-\x7E|\xA0-\xFF]*$")]
        [StringLength(50)]
        public string Cardholder { get; set; }
        
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "CardType")]
        [Range(0, 99)]
        public short? CardType { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "CustomerData")]
        [ValidateEp2Container]
        public CustomerData CustomerData { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "Installment")]
        [ValidateEp2Container]
        public Installment Installment { get; set; }
        
        /// <summary>
        /// MaxLength limits the array to 16 bytes.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "IssAuthDat")]
        [MaxLength(16)]
        public byte[] IssuerAuthenticationData { get; set; }

        /// <summary>
        /// Limited by MaxLength to 256 bytes.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "IssScrpt")]
        [MaxLength(256)]
        public byte[] IssuerScript { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "Last4DigiPAN")]
        [RegularExpression(@"^[0-9]*$")]
        [StringLength(4)]
        public string LastFourDigitsOfPan { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "OrignResData")]
        [ValidateEp2Container]
        public OriginalReservationData OriginalReservationData { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "OrignResEMVD")]
        [ValidateEp2Container]
        public OriginalReservationEmvData OriginalReservationEmvData { get; set; }

        /// <summary>
        /// MaxLength counts the string's characters, so this allows at most 29 letters or digits.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "PayAccountRef")]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [MaxLength(29)]
        public string PaymentAccountReference { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "OrignTrxData")]
        [ValidateEp2Container]
        public OriginalTransactionData OriginalTransactionData { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "OrignTrxRefNum")]
        [Range(0, 99999999999)]
        public long? OriginalTransactionReferenceNumber { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "PINRetryCnt")]
        [Range(0, 9)]
        public short? PinRetryCounter { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "PreAuthExpDate")]
        [RegularExpression(@"^((\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        public string PreAuthorisationExpirationDate { get; set; }

        /// <summary>
        /// Like AdditionalInfo, this property carries no Ep2XmlItem name.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [ValidateEp2Container]
        public RestrictionsPerAid RestrictionsPerAid { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "SchemeTrxID")]
        [MaxLength(32)]
        public string SchemeTransactionIdentifier { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "SubBrand")]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [StringLength(20)]
        public string SubBrand { get; set; }

        /// <summary>
        /// Exactly eight characters: four uppercase letters or digits, then four digits. "AB123456"
        /// matches; "ab123456" and "AB12345" do not.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrmID")]
        [RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
        public string TerminalId { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "TrxCurrC")]
        [Range(0, 999)]
        public short? TransactionCurrencyCode { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxRefNum")]
        [Range(0, 99999999999)]
        public long TransactionReferenceNumber { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        [Range(0, 99999999)]
        public int TransactionSequenceCounter { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "TrigTrmInit")]
        [Range(0, 9999)]
        public int? TriggerTerminalInit { get; set; }
    }

    /// <summary>
    /// Condition referenced by AuthorisationCode's Ep2ConditionCode. It checks only the container
    /// type and AuthorisationResult.
    /// </summary>
    public class WhenApproved : Ep2ConditionCodeAttribute.IWhen
    {
        /// <summary>
        /// Any other container type gives false. For an AuthorisationResponse, a result of 99 gives
        /// true and 100 gives false.
        /// </summary>
        public bool DoesApply(Ep2Container instance) => instance is AuthorisationResponse response && response.AuthorisationResult <= 99;
    }
}
