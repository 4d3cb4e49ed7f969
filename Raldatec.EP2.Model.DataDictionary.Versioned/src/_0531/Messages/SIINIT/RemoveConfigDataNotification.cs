using System;
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.SIINIT
{
    /// <summary>
    /// The RemoveConfigDataNotification contains the terminal removal data, which has to be processed
    /// by the Acquirer having received the message. The configuration is done after receiving
    /// a RemoveConfigDataAck message (cf. Table 2). The terminal contains the terminal removal data.
    /// </summary>
    [Ep2XmlItem(Name = "remcfgdatantf")]
    public class RemoveConfigDataNotification : Ep2Container
    {
        /// <summary>
        /// Associates the request and response by exchanging the same value in both messages.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "",
            NamespacePrefix = "")]
        public Int16 MessageNumber { get; set; }

        /// <summary>
        /// Provides the Acquirer ID.
        /// </summary>
        [Range(0L, 99999999999L)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// Contains the terminal configuration data.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public RemoveConfigData RemoveConfigData { get; set; }

        /// <summary>
        /// Provides the actual Terminal ID.
        /// </summary>
        [RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }
    }
}
