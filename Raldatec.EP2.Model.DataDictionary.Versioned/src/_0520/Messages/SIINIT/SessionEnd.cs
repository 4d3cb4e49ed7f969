/*
 * Declares the session-end response. The message wraps one mandatory container with the message
 * number, acquirer id and terminal id. Beyond these, it adds an optional transaction sequence
 * counter bounded to eight digits.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using System.ComponentModel.DataAnnotations;
using System.Xml;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.SIINIT
{
    /// <summary>
    /// Message: Session End
    /// </summary>
    [Ep2ResponseMessage]
    public class SessionEndMessage : Message
    {
        /// <summary>
        /// The response is marked only with Ep2ResponseMessage, so this declaration sets no
        /// encoding information.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory)]
        public SessionEnd SessionEnd
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Session End
    /// </summary>
    [Ep2XmlItem(Name = "sessend")]
    public class SessionEnd : Ep2Container
    {
        /// <summary>
        /// The default value 0 lies within 0–9999, so an unassigned message number passes
        /// validation.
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
        /// The eleven-digit bound does not fit int, so RangeAttribute compares against it through
        /// its double overload.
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
        /// The pattern is case-sensitive. "AB120001" passes, and null or empty also passes this
        /// attribute.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId
        {
            get;
            set;
        }

        /// <summary>
        /// The counter may be 0 to 99999999, eight digits. int holds far more, so for example
        /// 100000000 fits the type but fails validation, and an unset counter stays 0.
        /// </summary>
        [Range(0, 99999999)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        public int TransactionSequenceCounter
        {
            get;
            set;
        }
    }
}
