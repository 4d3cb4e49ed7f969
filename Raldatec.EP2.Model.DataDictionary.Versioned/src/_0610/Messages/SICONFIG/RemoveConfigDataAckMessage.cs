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
    /// Terminal-sent request with plain MAC encoding, and both request and response are handled as
    /// whole messages rather than streams. Only the wrapped acknowledgement is mandatory.
    /// </summary>
    [Ep2RequestMessage(ProcessRequestAsStream = false, ProcessResponseAsStream = false, EncodingInformation = Ep2EncodingInformation.Mac)]
    public class RemoveConfigDataAckMessage : Message
    {
        /// <summary>
        /// This message is the terminal’s response to the Remove Configuration Data Notification.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public RemoveConfigDataAck RemoveConfigDataAck { get; set; }
    }

    /// <summary>
    /// Serialized as "remcfgdataack". It carries no payload beyond the message number and the two
    /// terminal identifiers, so it only confirms which terminal handled the removal.
    /// </summary>
    [Ep2XmlItem(Name = "remcfgdataack")]
    public class RemoveConfigDataAck : Ep2Container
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
