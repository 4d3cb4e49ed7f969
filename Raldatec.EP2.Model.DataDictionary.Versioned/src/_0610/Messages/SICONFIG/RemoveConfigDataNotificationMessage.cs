using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container;
using System;
using System.ComponentModel.DataAnnotations;
using System.Xml;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Messages.SICONFIG
{
    /// <summary>
    /// Marked as a response message, although it is sent unsolicited by the processor. The wrapped
    /// notification is mandatory and is answered by RemoveConfigDataAckMessage.
    /// </summary>
    [Ep2ResponseMessage]
    public class RemoveConfigDataNotificationMessage : Message
    {
        /// <summary>
        /// This message is used by the processor to request removal of all or some configuration data from
        /// within a specific terminal, including scheme tables for the event of a deactivated merchant.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public RemoveConfigDataNotification RemoveConfigDataNotification { get; set; }
    }

    /// <summary>
    /// Serialized as "remcfgdatantf". Unlike the acknowledgement, it must carry a RemoveConfigData
    /// element, which is validated as a nested container. SCID must stay within 0 to 99999999999,
    /// and TrmID must be four letters or digits followed by four digits, for example "AB120001".
    /// </summary>
    [Ep2XmlItem(Name = "remcfgdatantf")]
    public class RemoveConfigDataNotification : Ep2Container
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
        /// Remove configuration data element.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public RemoveConfigData RemoveConfigData { get; set; }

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
