/*
 * Models the terminal configuration data status container as three EP2 XML items, each with
 * validation attributes and a condition code.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container
{
  [Ep2XmlItem(Name = "tcd")]
  public class TerminalConfigDataStatus : Ep2Container
  {
    [ValidateDateTimeOffset("yyyyMMdd")]
    [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
    [Ep2XmlItem(Name = "DataLastChDate")]
    public string DataLastChangeDate { get; set; }

    /// <summary>
    /// Nullable because the item is optional; RangeAttribute lets null pass, so only a value that
    /// is set must be 0, 1 or 2.
    /// </summary>
    [Range(0, 2)]
    [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
    [Ep2XmlItem(Name = "DataStatus")]
    public short? DataStatus { get; set; }

    /// <summary>
    /// The pattern is four uppercase letters or digits followed by four digits, so AB120042 matches
    /// but ab120042 does not; RegularExpressionAttribute passes null or empty, so it does not
    /// enforce presence.
    /// </summary>
    [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
    [Ep2XmlItem(Name = "TrmID")]
    public string TerminalId { get; set; }
  }
}
