/*
 * Carries one fuel product line under RecFuel: liters, total price, unit price and description.
 * All members are optional, and the numbers are nullable so an unset value stays null.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

#pragma warning disable 1591

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container
{
  /// <summary>
  /// RecordFuel container data object from EP2
  /// </summary>
  [Ep2XmlItem("RecFuel")]
  public class RecordFuel : Ep2Container
  {
    /// <summary>
    /// Limited to seven digits either way, -9999999 to 9999999, which fits easily in int.
    /// </summary>
    [Ep2XmlItem("Liter")]
    [Range(-9999999, 9999999)]
	[Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Optional, Common.Enums.Direction.Any)]
	public int? Liter { get; set; }

    /// <summary>
    /// Twelve signed digits exceed int's roughly 2.1 billion limit, so Price and UnitPrice use
    /// long.
    /// </summary>
    [Ep2XmlItem("Price")]
    [Range(-999999999999, 999999999999)]
	[Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Optional, Common.Enums.Direction.Any)]
	public long? Price { get; set; }

    [Ep2XmlItem("ProdDescript")]
    [MaxLength(80)]
	[Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Optional, Common.Enums.Direction.Any)]
	public string ProductDescription { get; set; }

    [Ep2XmlItem("UnitPrice")]
    [Range(-999999999999, 999999999999)]
	[Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Optional, Common.Enums.Direction.Any)]
	public long? UnitPrice { get; set; }
  }
}
