using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System;
using System.ComponentModel.DataAnnotations;
using System.Xml;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Messages.SICONFIG
{
    /// <summary>
    /// Marked as a response message even though the processor starts the exchange. The wrapped
    /// notification is mandatory and is answered by ResetTerminalAckMessage.
    /// </summary>
    [Ep2ResponseMessage]
    public class ResetTerminalNotificationMessage : Message
    {
        /// <summary>
        /// This message is used by the processor to request a terminal removes either configuration data or the
        /// terminal, all or some, from its database. In particular, a terminal may need to remove data following the host system’s decommissioning of a terminal. The message and the terminal’s response may thus be used to verify that the adapter has been decommissioned from the terminal.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public ResetTerminalNotification ResetTerminalNotification { get; set; }
    }

    /// <summary>
    /// Serialized as "resettrmntf". Unlike the remove notification it carries no data element, only
    /// the message number, SCID and TrmID, so the whole reset request is identified by those two
    /// identifiers.
    /// </summary>
    [Ep2XmlItem(Name = "resettrmntf")]
    public class ResetTerminalNotification : Ep2Container
    {
        /// <summary>
        /// The message 
        /// number that may be used by the adapter to sequence 
        /// responses to unsolicited messages.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute)]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Unique terminal identifier assigned by the adapter.
        /// </summary>
        [Range(0d, 99999999999d)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "SCID")]
        public Int64 SCId { get; set; }
        
        /// <summary>
        /// Unique terminal identifier assigned by the adapter.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmID")]
        public String TerminalId { get; set; }
    }

}
