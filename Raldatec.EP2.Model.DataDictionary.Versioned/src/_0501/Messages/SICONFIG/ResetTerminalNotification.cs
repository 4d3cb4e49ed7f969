using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.SICONFIG
{
    /// <summary>
    /// Wire element resettrmntf. Unlike the remove notification, this one has no payload block. The
    /// TerminalId and SCID it carries are the values the matching ResetTerminalAck is expected to
    /// echo.
    /// </summary>
    [Ep2XmlItem(Name = "resettrmntf")]
    public class ResetTerminalNotification : Ep2Container
    {
        /// <summary>
        /// Number of the message
        /// </summary>
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public short MessageNumber { get; set; }

        /// <summary>
        /// The terminal ID.  Globally unique
        /// counter which is independent of vendor or
        /// hardware type.  IDs are unique for Data
        /// Sets #1 and #2.  Note : XML DB schema
        /// accommodates 12 characters.
        /// </summary>
        [Ep2XmlItem(Name = "TrmID")]
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public string TerminalId { get; set; }

        /// <summary>
        /// The Shared Configuration ID designates
        /// which configuration set the CP should use.
        /// </summary>
        [Ep2XmlItem(Name = "SCID")]
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public long SCId { get; set; }
    }

    // ResetTerminalNotification - CP SI END
    [Ep2ResponseMessage]
    public class ResetTerminalNotificationMessage : Message
    {
        /// <summary>
        /// A response message that wraps the reset notification. The body is mandatory and is
        /// validated recursively.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public ResetTerminalNotification ResetTerminalNotification { get; set; }
    }

}
