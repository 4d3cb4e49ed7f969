/*
 * Defines the actcfgdatantf container and the response message that carries it as its single
 * mandatory, validated member. The container has the same fields as the matching acknowledgement:
 * an optional message number attribute plus a mandatory acquirer ID and terminal ID.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Xml;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.SIINIT;

[Ep2ResponseMessage]
public class ActivateConfigDataNotificationMessage : Message
{
    [ValidateEp2Container]
    [Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Mandatory, Common.Enums.Direction.Any, Deviations.None)]
    public ActivateConfigDataNotification ActivateConfigDataNotification { get; set; }
}

[Ep2XmlItem(Name = "actcfgdatantf")]
public class ActivateConfigDataNotification : Common.Ep2Container
{
    [Range(0, 9999)]
    [Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Optional, Common.Enums.Direction.Any, Deviations.None)]
    [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
    public short MessageNumber { get; set; }

    /// <summary>
    /// The bound is eleven nines, so the mandatory ID accepts 0 through 99999999999.
    /// </summary>
    [Range(0, 99999999999)]
    [Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Mandatory, Common.Enums.Direction.Any, Deviations.None)]
    [Ep2XmlItem(Name = "AcqID")]
    public long AcquirerId { get; set; }

    /// <summary>
    /// Four uppercase letters or digits followed by four digits; lowercase or a ninth character
    /// fails.
    /// </summary>
    [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
    [Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Mandatory, Common.Enums.Direction.Any, Deviations.None)]
    [Ep2XmlItem(Name = "TrmID")]
    public string TerminalId { get; set; }
}
