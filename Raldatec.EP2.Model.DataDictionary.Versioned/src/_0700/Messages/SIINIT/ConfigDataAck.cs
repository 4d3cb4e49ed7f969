/*
 * Defines the cfgdataack container that ConfigDataAckMessage wraps, carrying an optional message
 * number attribute, a mandatory acquirer ID and a mandatory terminal ID.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Xml;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.SIINIT;

[Ep2XmlItem(Name = "cfgdataack")]
public class ConfigDataAck : Common.Ep2Container
{
    /// <summary>
    /// Marked optional yet not nullable, so an unset number reads as 0, which still passes the 0 to
    /// 9999 check.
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
    /// Requires exactly eight characters ending in four digits, for example X9Y80001.
    /// </summary>
    [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
    [Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Mandatory, Common.Enums.Direction.Any, Deviations.None)]
    [Ep2XmlItem(Name = "TrmID")]
    public string TerminalId { get; set; }
}
