/*
 * Declares the notification for removing configuration data. A response message wraps one
 * mandatory container. Unlike the configuration-data notification, this container has exactly one
 * nested container, RemoveConfigData, and it is mandatory. The container's scalar fields carry the
 * same range and pattern rules as the other SIINIT containers.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using System.ComponentModel.DataAnnotations;
using System.Xml;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.SIINIT
{
    /// <summary>
    /// Message: Remove Config Data Notification
    /// </summary>
    [Ep2ResponseMessage]
    public class RemoveConfigDataNotificationMessage : Message
    {
        /// <summary>
        /// The response is marked only with Ep2ResponseMessage, so this declaration sets no
        /// encoding information.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory)]
        public RemoveConfigDataNotification RemoveConfigDataNotification
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Remove Config Data Notification
    /// </summary>
    [Ep2XmlItem(Name = "remcfgdatantf")]
    public class RemoveConfigDataNotification : Ep2Container
    {
        /// <summary>
        /// Range 0–9999 is narrower than short's range. For example, 9999 passes and 10000 fails.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber
        {
            get;
            set;
        }

        /// <summary>
        /// The upper limit is eleven digits, so the literal is a long and binds the double overload
        /// of RangeAttribute.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId
        {
            get;
            set;
        }

        /// <summary>
        /// The nested removal data is mandatory and tagged for container validation, so its own
        /// attribute rules apply to it as well.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory)]
        public RemoveConfigData RemoveConfigData
        {
            get;
            set;
        }

        /// <summary>
        /// The terminal id needs four characters from A–Z or 0–9, followed by four digits.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId
        {
            get;
            set;
        }
    }
}
