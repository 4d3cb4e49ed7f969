/*
 * Declares the authorisation response, where AuthorisationResponseMessage is a response message
 * holding one mandatory AuthorisationResponse container that is written as the authrsp element.
 * Container properties combine DataAnnotations bounds, an Ep2ConditionCode marking them Mandatory
 * or Optional, and in most cases an Ep2XmlItem name. Optional numbers other than MessageNumber are
 * nullable, so an absent value stays null, while mandatory numbers are plain value types.
 * AuthorisationCode is the one field whose condition names a predicate type. That type is
 * WhenApproved, which reads AuthorisationResult on the same instance, so the outcome follows
 * whatever AuthorisationResult holds when the condition is evaluated.
 */
using System.ComponentModel.DataAnnotations;

using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Messages.FE
{
    [Ep2ResponseMessage]
    public class AuthorisationResponseMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public AuthorisationResponse AuthorisationResponse { get; set; }
    }

    [Ep2XmlItem(Name = "authrsp")]
    public class AuthorisationResponse : Ep2Container
    {
        /// <summary>
        /// This field is written as the msgnum XML attribute with no namespace rather than as a
        /// child element. As a non-nullable short it reads 0 when never set, and 0 lies inside the
        /// 0–9999 range.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "msgnum", NodeType = System.Xml.XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// The eleven-digit upper bound does not fit in int, so this field and the other
        /// 99999999999-bounded fields are long.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public AdditionalInfo AdditionalInfo { get; set; }

        /// <summary>
        /// Amounts allow up to sixteen digits. As long? they stay null when absent, and the
        /// DataAnnotations Range check treats null as valid.
        /// </summary>
        [Range(0, 9999999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AmtAuth")]
        public long? AmountAuthorised { get; set; }

        [Range(0, 9999999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AmtOther")]
        public long? AmountOther { get; set; }

        [Range(0, 9999999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AmtAvail")]
        public long? AmountAvailable { get; set; }

        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AmtAvailCurrC")]
        public short? AmountAvailableCurrencyCode { get; set; }

        /// <summary>
        /// The value must be alphanumerics followed only by trailing spaces, at most six characters
        /// in total, so "AB12  " passes and "A B" fails. Its Mandatory marking is paired with
        /// WhenApproved, and the regex and length checks themselves accept a null or empty string.
        /// </summary>
        [StringLength(6)]
        [RegularExpression(@"^[A-Za-z0-9]*[ ]*$")]
        [Ep2ConditionCode(typeof(WhenApproved), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AuthC")]
        public string AuthorisationCode { get; set; }

        [StringLength(2)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AuthRespC")]
        public string AuthorisationResponseCode { get; set; }

        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AuthReslt")]
        public short AuthorisationResult { get; set; }

        /// <summary>
        /// The value is six digits read as a two-digit year, a month from 01 to 12 and a day from
        /// 01 to 31, or an empty string, so month 13 or day 32 fails.
        /// </summary>
        [RegularExpression(@"^((\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "BalExpDate")]
        public string BalanceExpirationDate { get; set; }

        /// <summary>
        /// MaxLength counts the bytes of the array: at most 16 here and 256 for IssuerScript below.
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "IssAuthDat")]
        public byte[] IssuerAuthenticationData { get; set; }

        [MaxLength(256)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "IssScrpt")]
        public byte[] IssuerScript { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "OrignResEMVD")]
        public OriginalReservationEmvData OriginalReservationEmvData { get; set; }

        [Range(0, 9)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PINRetryCnt")]
        public short? PinRetryCounter { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public RestrictionsPerAid RestrictionsPerAid { get; set; }

        [StringLength(20)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "SubBrand")]
        public string SubBrand { get; set; }

        /// <summary>
        /// The value is exactly eight characters, four uppercase letters or digits followed by four
        /// digits, so "AB120034" passes and "ab120034" fails.
        /// </summary>
        [RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        [Range(0,999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxCurrC")]
        public short? TransactionCurrencyCode { get; set; }

        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxRefNum")]
        public long TransactionReferenceNumber { get; set; }

        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        public int TransactionSequenceCounter { get; set; }

        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrigTrmInit")]
        public int? TriggerTerminalInit { get; set; }
    }

    /// <summary>
    /// AuthorisationCode's Ep2ConditionCode refers to this type, next to Mandatory.
    /// </summary>
    public class WhenApproved : Ep2ConditionCodeAttribute.IWhen
    {
        /// <summary>
        /// The pattern match fails for a null instance or any other container type, so those return
        /// false. For a response the result is true only when AuthorisationResult is at most 99, so
        /// 0 gives true and 100 gives false.
        /// </summary>
        public bool DoesApply(Ep2Container instance)
        {
            return instance is AuthorisationResponse ar && ar.AuthorisationResult <= 99;
        }
    }
}
