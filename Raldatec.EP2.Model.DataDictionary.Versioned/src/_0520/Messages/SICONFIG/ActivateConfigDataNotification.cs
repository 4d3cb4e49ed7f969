/*
 * Declares the notification for activating configuration data. A response message wraps one
 * mandatory container, and that container carries the message number, the SCID and the terminal
 * id, each with its own range or pattern rule.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using System.ComponentModel.DataAnnotations;
using System.Xml;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.SICONFIG
{
    /// <summary>
    /// Message: Activate config data Notification
    /// </summary>
    [Ep2ResponseMessage]
    public class ActivateConfigDataNotificationMessage : Message
    {
        /// <summary>
        /// The response is marked only with Ep2ResponseMessage, so no encoding information is set
        /// on it.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory)]
        public ActivateConfigDataNotification ActivateConfigDataNotification
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Activate Config Data Notification
    /// </summary>
    [Ep2XmlItem(Name = "actcfgdatantf")]
    public class ActivateConfigDataNotification : Ep2Container
    {
        /// <summary>
        /// The attribute is named "msgnum" with an empty namespace. Range 0–9999 is narrower than
        /// short, so 10000 fits the type but fails validation.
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
        /// This is the same eleven-digit bound as on the ack. Because the literal is too large for
        /// int, the double overload of RangeAttribute applies.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "SCID")]
        public long SCId
        {
            get;
            set;
        }

        /// <summary>
        /// The pattern matching is case-sensitive, so "ABCD1234" passes and "abcd1234" fails. Null
        /// or empty passes this attribute alone.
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
