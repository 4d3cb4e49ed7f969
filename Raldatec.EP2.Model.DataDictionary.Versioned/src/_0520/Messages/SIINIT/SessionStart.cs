/*
 * Declares the session-start request. Unlike the other request messages shown, it is flagged as
 * the first message of a session and uses SecurityExtensionMac encoding rather than Mac. Its
 * container adds a mandatory config download mode that may only be 0 or 1.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using System.ComponentModel.DataAnnotations;
using System.Xml;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.SIINIT
{
    /// <summary>
    /// Message: Session Start
    /// </summary>
    [Ep2RequestMessage(FirstMessageOfSession = true, EncodingInformation = Enums.Ep2EncodingInformation.SecurityExtensionMac, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
    public class SessionStartMessage : Message
    {
        /// <summary>
        /// The wrapped container is mandatory and tagged for container validation.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory)]
        public SessionStart SessionStart
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Session Start
    /// </summary>
    [Ep2XmlItem(Name = "sessstart")]
    public class SessionStart : Ep2Container
    {
        /// <summary>
        /// The attribute is named "msgnum" with an empty namespace. Valid values are 0–9999, and an
        /// unset short stays 0 and passes.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber
        {
            get;
            set;
        }

        /// <summary>
        /// The eleven-digit upper bound exceeds int, so the double overload of RangeAttribute
        /// applies. For example, 99999999999 passes and 100000000000 fails.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId
        {
            get;
            set;
        }

        /// <summary>
        /// Only 0 and 1 pass this range check. A short left unassigned is 0, so omitting the value
        /// still passes validation even though the field is mandatory.
        /// </summary>
        [Range(0, 1)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "ConfDlMode")]
        public short ConfigDownloadMode
        {
            get;
            set;
        }

        /// <summary>
        /// The pattern needs four uppercase letters or digits, then four digits.
        /// RegularExpressionAttribute treats null or empty as valid.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId
        {
            get;
            set;
        }
    }
}
