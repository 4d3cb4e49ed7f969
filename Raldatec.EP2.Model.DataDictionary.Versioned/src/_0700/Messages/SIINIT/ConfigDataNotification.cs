/*
 * Defines the cfgdatantf container, which carries configuration data for one acquirer and
 * terminal. Besides the mandatory acquirer ID and terminal ID and the optional message number
 * attribute, it holds six optional nested containers, so any subset of them may be set.
 * ConfigDataNotificationMessage wraps it as a response message.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Xml;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.SIINIT;

[Ep2XmlItem(Name = "cfgdatantf")]
public class ConfigDataNotification : Common.Ep2Container
{
    /// <summary>
    /// Non-nullable, so an absent number reads as 0, inside the 0 to 9999 range.
    /// </summary>
    [Range(0, 9999)]
    [Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Optional, Common.Enums.Direction.Any, Deviations.None)]
    [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
    public short MessageNumber { get; set; }

    /// <summary>
    /// Each of the six nested containers here is marked optional and carries the same validation
    /// attribute; their types come from the _0700.Container namespace.
    /// </summary>
    [ValidateEp2Container]
    [Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Optional, Common.Enums.Direction.Any, Deviations.None)]
    public AcquirerConfigData AcquirerConfigData { get; set; }

    /// <summary>
    /// Mandatory and not nullable; valid values run from 0 to 99999999999.
    /// </summary>
    [Range(0, 99999999999)]
    [Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Mandatory, Common.Enums.Direction.Any, Deviations.None)]
    [Ep2XmlItem(Name = "AcqID")]
    public long AcquirerId { get; set; }

    [ValidateEp2Container]
    [Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Optional, Common.Enums.Direction.Any, Deviations.None)]
    public CardProfileTableData CardProfileTableData { get; set; }

    [ValidateEp2Container]
    [Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Optional, Common.Enums.Direction.Any, Deviations.None)]
    public CertificationAuthData CertificationAuthData { get; set; }

    [ValidateEp2Container]
    [Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Optional, Common.Enums.Direction.Any, Deviations.None)]
    public TerminalApplicationConfigData TerminalApplicationConfigData { get; set; }

    [ValidateEp2Container]
    [Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Optional, Common.Enums.Direction.Any, Deviations.None)]
    public TerminalApplicationConfigDataECommerce TerminalApplicationConfigDataECommerce { get; set; }

    [ValidateEp2Container]
    [Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Optional, Common.Enums.Direction.Any, Deviations.None)]
    public TerminalContactlessApplicationConfigData TerminalContactlessApplicationConfigData { get; set; }

    /// <summary>
    /// Exactly four uppercase letters or digits, then four digits, so an ID with a space or a ninth
    /// character fails.
    /// </summary>
    [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
    [Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Mandatory, Common.Enums.Direction.Any, Deviations.None)]
    [Ep2XmlItem(Name = "TrmID")]
    public string TerminalId { get; set; }

}
