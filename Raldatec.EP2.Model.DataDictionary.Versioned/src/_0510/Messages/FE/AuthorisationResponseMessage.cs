/*
 * Models the 0510 authorisation response, a response message whose single mandatory
 * AuthorisationResponse container maps to the authrsp element. Each property pairs DataAnnotations
 * limits (Range, StringLength, MaxLength, RegularExpression) with an Ep2ConditionCode marking it
 * mandatory or optional for any direction, and an Ep2XmlItem naming its element. Only
 * AuthorisationCode has a conditional rule: its condition names WhenApproved, whose DoesApply
 * reads AuthorisationResult from the same container, so the AuthorisationCode requirement depends
 * on that result.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.FE
{
    // EP2 Message Type 320100
    [Ep2ResponseMessage]
    public class AuthorisationResponseMessage : Message
    {
        /// <summary>
        /// AuthorisationResponse.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public AuthorisationResponse AuthorisationResponse { get; set; }
    }

    /// <summary>
    /// Optional amounts and counters are nullable, so an absent value stays null rather than 0,
    /// while mandatory numbers are plain value types. AuthorisationCode allows up to six characters
    /// of letters and digits followed only by trailing spaces, so "AB12  " passes and "A B1" fails.
    /// TerminalId needs four uppercase letters or digits, then four digits: "AB120001" matches,
    /// "ab120001" does not. The byte arrays are capped by MaxLength at 16 and 256 bytes.
    /// </summary>
    [Ep2XmlItem(Name = "authrsp")]
    public class AuthorisationResponse : Ep2Container
    {
        /// <summary>
        /// MessageNumber.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "msgnum", NodeType = System.Xml.XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Acquirer Id.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// BG-POS-006.
        /// </summary>
        [Range(0, 9999999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AmtAuth")]
        public long? AmountAuthorised { get; set; }

        /// <summary>
        /// BG-POS-009.
        /// </summary>
        [Range(0, 9999999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AmtAvail")]
        public long? AmountAvailable { get; set; }

        /// <summary>
        /// DV 4.A.7.
        /// </summary>
        [StringLength(6)]
        [RegularExpression("^[A-Za-z0-9]*[ ]*$")]
        [Ep2ConditionCode(typeof(WhenApproved), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AuthC")]
        public string AuthorisationCode { get; set; }

        /// <summary>
        /// DV 4.A.9.
        /// </summary>
        [StringLength(2)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AuthRespC")]
        public string AuthorisationResponseCode { get; set; }

        /// <summary>
        /// DV 4.A.10.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AuthReslt")]
        public short AuthorisationResult { get; set; }

        /// <summary>
        /// DV 4.A.11.
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "IssAuthDat")]
        public byte[] IssuerAuthenticationData { get; set; }

        /// <summary>
        /// DV 4.A.12.
        /// </summary>
        [MaxLength(256)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "IssScrpt")]
        public byte[] IssuerScript { get; set; }

        /// <summary>
        /// DV 4.A.14.
        /// </summary>
        [Range(0, 9)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "PINRetryCnt")]
        public short? PinRetryCounter { get; set; }

        /// <summary>
        /// DV 4.A.15.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        /// <summary>
        /// DV 4.A.16.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxRefNum")]
        public long TransactionReferenceNumber { get; set; }

        /// <summary>
        /// DV 4.A.18.
        /// </summary>
        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        public int TransactionSequenceCounter { get; set; }

        /// <summary>
        /// TriggerTerminalInit.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "TrigTrmInit")]
        public int? TriggerTerminalInit { get; set; }
    }

    /// <summary>
    /// Predicate type referenced from AuthorisationCode's Ep2ConditionCode; it decides from
    /// AuthorisationResult alone and keeps no state of its own.
    /// </summary>
    public class WhenApproved : Ep2ConditionCodeAttribute.IWhen
    {
        public bool DoesApply(Ep2Container instance)
        {
            // A container of any other type makes the predicate false, so it never applies outside
            // an authorisation response.
            if (!(instance is AuthorisationResponse)) return false;

            // For example, a result of 5 returns true and 150 returns false. With
            // AuthorisationResult declared as 0 to 999, values 100 to 999 are the ones that return
            // false.
            return ((AuthorisationResponse) instance).AuthorisationResult <= 99;
        }
    }
}
