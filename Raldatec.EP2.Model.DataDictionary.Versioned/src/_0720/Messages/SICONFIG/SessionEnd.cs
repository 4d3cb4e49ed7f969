/*
 * Describes the sessend XML element. It adds a local date and a local time to the usual message
 * number, SCID and terminal ID. Every field except the message number is Mandatory.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using System;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.SICONFIG
{
  [Ep2XmlItem(Name = "sessend")]
  public class SessionEnd : Ep2Container
  {
    [Range(0, 9999)]
    [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
    [Ep2XmlItem(Name = "msgnum", NodeType = System.Xml.XmlNodeType.Attribute, NamespacePrefix = "", NamespaceString = "")]
    public short MessageNumber { get; set; }

    [Range(0, 99999999999)]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
    [Ep2XmlItem(Name = "SCID")]
    public long SCId { get; set; }

    [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
    [Ep2XmlItem(Name = "TrmID")]
    public string TerminalId { get; set; }

    /// <summary>
    /// Held as a string and handed to ValidateDateTimeOffset with the yyyyMMdd pattern, so it is an
    /// eight-digit year, month and day value written as LocDate.
    /// </summary>
    [ValidateDateTimeOffset("yyyyMMdd")]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
    [Ep2XmlItem(Name = "LocDate")]
    public string LocalDate { get; set; }

    /// <summary>
    /// Six digits in HHmmss form, with hours 00 to 23 and minutes and seconds 00 to 59. So "235959"
    /// matches, while "240000" fails on the hour. The whole group is optional, so an empty string
    /// also matches the pattern.
    /// </summary>
    [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
    [Ep2XmlItem(Name = "LocTime")]
    public string LocalTime { get; set; }
  }
}
