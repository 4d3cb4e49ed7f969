/*
 * Defines the actcfgdataack container, which pairs an optional message number with a mandatory
 * acquirer ID and terminal ID; ActivateConfigDataAckMessage wraps it.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Xml;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.SIINIT;

[Ep2XmlItem(Name = "actcfgdataack")]
public class ActivateConfigDataAck : Common.Ep2Container
{
    /// <summary>
    /// As a non-nullable short, the number holds 0 when unset, which is inside the 0 to 9999 range.
    /// </summary>
    [Range(0, 9999)]
    [Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Optional, Common.Enums.Direction.Any, Deviations.None)]
    [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
    public short MessageNumber { get; set; }

    [Range(0, 99999999999)]
    [Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Mandatory, Common.Enums.Direction.Any, Deviations.None)]
    [Ep2XmlItem(Name = "AcqID")]
    public long AcquirerId { get; set; }

    /// <summary>
    /// Exactly eight characters: four uppercase letters or digits, then four digits, as in
    /// AB120034.
    /// </summary>
    [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
    [Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Mandatory, Common.Enums.Direction.Any, Deviations.None)]
    [Ep2XmlItem(Name = "TrmID")]
    public string TerminalId { get; set; }
}
