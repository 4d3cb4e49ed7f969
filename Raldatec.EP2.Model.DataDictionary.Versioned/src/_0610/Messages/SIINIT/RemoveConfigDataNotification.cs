/*
 * Models the notification body that asks for configuration data to be removed. Alongside the
 * message number and the acquirer and terminal identifiers, it holds a mandatory RemoveConfigData
 * container with the details of the removal.
 */
#region

using System;
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.Common;

#endregion

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Messages.SIINIT
{
    /// <summary>
    /// Maps to the "remcfgdatantf" element. Its scalar fields share the limits of the other bodies
    /// here: message number 0 to 9999, acquirer identifier 0 to 99999999999, and terminal
    /// identifier of four alphanumerics then four digits.
    /// </summary>
    [Ep2XmlItem(Name = "remcfgdatantf")]
    public class RemoveConfigDataNotification : Ep2Container
    {
        /// <summary>
        /// Message sequence number. Minimum integer 0 and maximum integer 9999.
        /// </summary>
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 9999)]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Acquirer Identifier, asigned by the EPSO
        /// </summary>
        [Ep2XmlItem(Name = "AcqID")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Range(0, 99999999999L)]
        public long AcquirerId { get; set; }

        /// <summary>
        /// This nested container is mandatory, unlike the optional containers in the
        /// configuration-data notification.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public RemoveConfigData RemoveConfigData { get; set; }

        /// <summary>
        /// Terminal Identifier, assigned by Acquirer
        /// </summary>
        [Ep2XmlItem(Name = "TrmID")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
        public string TerminalId { get; set; }
    }
}
