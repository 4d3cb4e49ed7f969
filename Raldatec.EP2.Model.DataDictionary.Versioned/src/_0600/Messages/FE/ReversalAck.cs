using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.FE
{
    /// <summary>
    ///     Reversal Acknowledgement Message.
    /// </summary>
    [Ep2ResponseMessage]
    public class ReversalAckMessage : Message
    {
        /// <summary>
        ///     Gets or sets the reversal acknowledgement response container element.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public ReversalAck ReversalAck { get; set; }
    }

    /// <summary>
    ///     Represents the reversal acknowledgement container element.
    /// </summary>
    [Ep2XmlItem(Name = "revack")]
    public class ReversalAck : Ep2Container
    {
        /// <summary>
        ///     Gets or sets the message number identifier.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(
            Name = "msgnum",
            NodeType = XmlNodeType.Attribute,
            NamespaceString = "",
            NamespacePrefix = ""
        )]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Gets or Sets the Acquirer Identifier.
        /// </summary>
        [Range(0L, 99999999999L)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// Gets or Sets the Authorisation Result code.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AuthReslt")]
        public short AuthorisationResult { get; set; }

        /// <summary>
        /// Gets or sets the terminal identifier. The format is: SEEEEVVVV,
        /// where SEEEE is the Service Network identifier and VVVV is the terminal Id.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }
    }
}
