using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.SICONFIG
{
    /// <summary>
    /// Wire element remcfgdatantf. It carries the same TerminalId, SCID and optional MessageNumber
    /// fields as the acknowledgement remcfgdataack. Unlike the reset notification, it also requires
    /// a RemoveConfigData block that names the AID or RID deletions. Whatever is sent back in the
    /// acknowledgement must still pass the TerminalId pattern and the SCID range checks. The file
    /// lives under a Standards path, but its namespace matches the other message files, so the
    /// types resolve together.
    /// </summary>
    [Ep2XmlItem(Name = "remcfgdatantf")]
    public class RemoveConfigDataNotification : Ep2Container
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

        /// <summary>
        /// AID or RID delete processing to be
        /// performed in the terminal.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public RemoveConfigData RemoveConfigData { get; set; }
    }

    // RemoveConfigDataNotification - CP SI END
    [Ep2ResponseMessage]
    public class RemoveConfigDataNotificationMessage : Message
    {
        /// <summary>
        /// This is marked as a response message, so it reaches the terminal as the reply to a
        /// request, not as a request of its own. Its body is mandatory, and validation descends
        /// into it, including into the RemoveConfigData block it contains.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public RemoveConfigDataNotification RemoveConfigDataNotification { get; set; }
    }
}
