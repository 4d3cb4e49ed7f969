/*
 * Models the 0510 reversal acknowledgement: ReversalAckMessage is marked as a response and wraps
 * one mandatory ReversalAck container mapped to the revack element. The container carries the
 * optional msgnum attribute, plus a mandatory acquirer id, authorisation result and terminal id,
 * each with a DataAnnotations bound and an Ep2XmlItem element name.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.FE
{
    // EP2 Message Type 324100
    [Ep2ResponseMessage]
    public class ReversalAckMessage : Message
    {
        /// <summary>
        /// ReversalAck.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public ReversalAck ReversalAck { get; set; }
    }

    /// <summary>
    /// AuthorisationResult accepts 0 to 999, as in the authorisation response. TerminalId uses the
    /// same pattern of four alphanumerics then four digits, so "X1Y20042" passes while "X1Y2004",
    /// with only seven characters, fails.
    /// </summary>
    [Ep2XmlItem(Name = "revack")]
    public class ReversalAck : Ep2Container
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
        /// AuthorisationResult.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AuthReslt")]
        public short AuthorisationResult { get; set; }

        /// <summary>
        /// TerminalId
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }
    }
}
