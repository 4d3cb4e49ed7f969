/*
 * Models, for data dictionary version 0510, the acknowledgement that answers a configuration data
 * notification, and the notification request message itself. ConfigDataAckMessage is marked as a
 * response and holds one mandatory ConfigDataAck, tagged with ValidateEp2Container. ConfigDataAck
 * maps to the cfgdataack element, with msgnum written as an XML attribute and AcqID and SCID as
 * child items. ConfigDataNotificationMessage is marked as a session-opening request using the MAC
 * security extension, with neither request nor response processed as a stream.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.COI
{
    // EP2 Message Type 386100
    [Ep2ResponseMessage]
    public class ConfigDataAckMessage : Message
    {
        /// <summary>
        /// ConfigDataAck
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public ConfigDataAck ConfigDataAck { get; set; }
    }

    /// <summary>
    /// Both identifiers are mandatory longs limited to eleven digits; the bound 99999999999 does
    /// not fit in an int, so the double overload of RangeAttribute is the one used. MessageNumber
    /// is optional but, as a non-nullable short, reads 0 when never set.
    /// </summary>
    [Ep2XmlItem(Name = "cfgdataack")]
    public class ConfigDataAck : Ep2Container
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
        /// SCId
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SCID")]
        public long SCId { get; set; }
    }

    // EP2 Message Type N/A
    [Ep2RequestMessage(FirstMessageOfSession = true,
                       EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac,
                       ProcessRequestAsStream = false,
                       ProcessResponseAsStream = false)]
    public class ConfigDataNotificationMessage : Message
    {
        /// <summary>
        /// ConfigDataNotification.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public ConfigDataNotification ConfigDataNotification { get; set; }
    }
}
