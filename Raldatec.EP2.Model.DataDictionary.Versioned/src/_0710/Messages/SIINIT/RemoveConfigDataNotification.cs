/*
 * Models the remcfgdatantf element: a msgnum attribute, the acquirer and terminal ids, and a
 * nested RemoveConfigData container from the _0710.Container namespace.
 * RemoveConfigDataNotificationMessage carries it as a response payload.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container;

// ReSharper disable InconsistentNaming
#pragma warning disable 1591

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.SIINIT
{
    [Ep2XmlItem(Name = "remcfgdatantf")]
    public class RemoveConfigDataNotification : Ep2Container
    {
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Range 0 to 99999999999. As a plain long, it reads 0 when never assigned.
        /// </summary>
        [Range(0, 99999999999.0)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// Unlike the configuration blocks in ConfigDataNotification, which are all Optional, this
        /// nested container is marked Mandatory.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public RemoveConfigData RemoveConfigData { get; set; }

        /// <summary>
        /// Four uppercase letters or digits then four digits. An eight-digit value such as
        /// "12345678" also matches, since digits satisfy both parts.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }
    }
}
