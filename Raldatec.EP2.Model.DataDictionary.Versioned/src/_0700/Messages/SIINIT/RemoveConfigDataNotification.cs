/*
 * Defines the remcfgdatantf container. It pairs the usual acquirer ID, terminal ID and optional
 * message number with a mandatory nested RemoveConfigData container from the _0700.Container
 * namespace. RemoveConfigDataNotificationMessage carries it as a response message.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Xml;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.SIINIT;

[Ep2XmlItem(Name = "remcfgdatantf")]
public class RemoveConfigDataNotification : Common.Ep2Container
{
    [Range(0, 9999)]
    [Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Optional, Common.Enums.Direction.Any, Deviations.None)]
    [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
    public short MessageNumber { get; set; }

    [Range(0, 99999999999)]
    [Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Mandatory, Common.Enums.Direction.Any, Deviations.None)]
    [Ep2XmlItem(Name = "AcqID")]
    public long AcquirerId { get; set; }

    /// <summary>
    /// Unlike the optional nested containers of the config-data notification, this one is
    /// mandatory, and it is marked for validation.
    /// </summary>
    [ValidateEp2Container]
    [Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Mandatory, Common.Enums.Direction.Any, Deviations.None)]
    public RemoveConfigData RemoveConfigData { get; set; }

    /// <summary>
    /// Four uppercase letters or digits, then four digits: eight characters in all.
    /// </summary>
    [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
    [Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Mandatory, Common.Enums.Direction.Any, Deviations.None)]
    [Ep2XmlItem(Name = "TrmID")]
    public string TerminalId { get; set; }
}
