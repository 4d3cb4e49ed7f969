using System;
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.SICONFIG
{
    /// <summary>
    /// Message definition for the message 'Config Data Notification'. Part of the EP2 protocol.
    /// </summary>
    [Ep2ResponseMessage]
    public class ConfigDataNotificationMessage : Message
    {
        /// <summary>
        /// Configuration Data Notification, defined in EP2-XML-MSG chapter 13.2.8
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
        public ConfigDataNotification ConfigDataNotification { get; set; }
    }

    /// <summary>
    /// EP2 XML-Config-Data-Ntf element.
    /// </summary>
    [Ep2XmlItem(Name = "cfgdatantf")]
    public class ConfigDataNotification : Ep2Container
    {
        /// <summary>
        /// Message number as defined by the initiator. Must be non-zero.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// The Acqurier Initialization Server Data contains server-side information on the agreed configuration version on acquirer level.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
        public AcquirerInitServerData AcquirerInitServerData { get; set; }

        /// <summary>
        /// Security Context ID. Defines the security context that contains the configuration version of the acquirer and the terminal.
        /// </summary>
        [Range(0d, 99999999999d)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
        [Ep2XmlItem(Name = "SCID")]
        public long SCId { get; set; }

        /// <summary>
        /// Terminal Configuration Data. Contains server side configuration data for the terminal.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
        public TerminalConfigData TerminalConfigData { get; set; }

        /// <summary>
        /// Terminal ID assigned by the acquirer. Unique within the acquirer system.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }
    }
}
