/*
 * Wraps one mandatory notification container in a message type marked Ep2ResponseMessage with no
 * further settings. The container has the same three fields as the activation acknowledgement: an
 * optional message number, an SCID and a terminal ID.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages.SICONFIG
{
    [Ep2ResponseMessage()]
    public class ActivateConfigDataNotificationMessage : Message
    {
        /// <summary>
        /// Indicates the configuration data file to activate.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public ActivateConfigDataNotification ActivateConfigDataNotification { get; set; }
    }

    [Ep2XmlItem(Name = "actcfgdatantf")]
    public class ActivateConfigDataNotification : Versioned.Common.Ep2Container
    {
        /// <summary>
        /// Tagged to be written as an XML attribute named msgnum, with no namespace prefix, rather
        /// than as an element. Allowed values are 0..9999.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "msgnum", NodeType = System.Xml.XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Identification of the Configuration Data to be activated.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SCID")]
        public long SCId { get; set; }

        /// <summary>
        /// Same eight-character pattern as the other terminal IDs. The match is case-sensitive, so
        /// lowercase letters are rejected.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }
    }
}
