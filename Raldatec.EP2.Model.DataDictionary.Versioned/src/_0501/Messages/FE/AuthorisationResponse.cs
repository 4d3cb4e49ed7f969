using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.FE
{
    /// <summary>
    /// 3.26 <i>authrsp – Authorisation Response</i>
    /// </summary>
    [Ep2XmlItem(Name = "authrsp")]
    public class AuthorisationResponse : Ep2Container
    {
        /// <summary>
        /// Message Number
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Acquirer ID
        /// </summary>
        [Range(0, 9.9999999999e+10)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// Amount Authorized
        /// </summary>
        [Range(0, 1e+16)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AmtAuth")]
        public long? AmountAuthorised { get; set; }

        /// <summary>
        /// Amount Available
        /// </summary>
        [Range(0, 1e+16)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AmtAvail")]
        public long? AmountAvailable { get; set; }

        /// <summary>
        /// Authorisation Code
        /// </summary>
        [StringLength(6)]
        [RegularExpression("^[A-Za-z0-9]*[ ]*$")]
        [Ep2ConditionCode(typeof(WhenApproved), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AuthC")]
        public string AuthorisationCode { get; set; }

        /// <summary>
        /// Authorisation Response Code
        /// </summary>
        [StringLength(2)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AuthRespC")]
        public string AuthorisationResponseCode { get; set; }

        /// <summary>
        /// Authorisation Result
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AuthReslt")]
        public short AuthorisationResult { get; set; }

        /// <summary>
        /// Issuer Authentication Data
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "IssAuthDat")]
        public byte[] IssuerAuthenticationData { get; set; }

        /// <summary>
        /// Issuer Script
        /// </summary>
        [MaxLength(256)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "IssScrpt")]
        public byte[] IssuerScript { get; set; }

        /// <summary>
        /// PIN Retry Counter
        /// </summary>
        [Range(0, 9)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "PINRetryCnt")]
        public short? PinRetryCounter { get; set; }

        /// <summary>
        /// Terminal ID
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        /// <summary>
        /// Transaction Reference Number
        /// </summary>
        [Range(0, 9.9999999999e+10)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxRefNum")]
        public long TransactionReferenceNumber { get; set; }

        /// <summary>
        /// Transaction Sequence Counter
        /// </summary>
        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        public int TransactionSequenceCounter { get; set; }

        /// <summary>
        /// Trigger for Next Terminal Initialisation
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "TrigTrmInit")]
        public int? TriggerTerminalInit { get; set; }
    }

    /// <summary>
    /// Helps to identify if it is an approved Authorisation Response.
    /// According to DB219694 and DB301840, it is the AuthorisationResult that is checked. 
    /// </summary>
    public class WhenApproved : Ep2ConditionCodeAttribute.IWhen
    {
        /// <summary>
        /// The mandatory rule for AuthorisationCode applies only when this returns true, so AuthC
        /// may be absent on declined responses but must be present on approved ones. Approval is
        /// judged by AuthorisationResult alone, not by AuthorisationResponseCode.
        /// </summary>
        public bool DoesApply(Ep2Container instance)
        {
            // Results 0 through 99 count as approved, 100 through 999 as not approved; for example
            // 99 requires AuthC while 100 does not. Any container of another type never triggers
            // the rule. Changing the threshold changes which responses fail validation for a
            // missing AuthC.
            return instance is AuthorisationResponse && ((AuthorisationResponse)instance).AuthorisationResult <= 99;
        }
    }
}
