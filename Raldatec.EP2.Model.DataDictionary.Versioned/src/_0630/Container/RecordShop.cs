/*
 * Carries one shop product line under RecShop with an optional price and description;
 * ProductRecords holds at most one.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

#pragma warning disable 1591

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container
{
  /// <summary>
  /// RecordShop container data object from EP2
  /// </summary>
  [Ep2XmlItem("RecShop")]
  public class RecordShop : Ep2Container
  {
    /// <summary>
    /// Signed twelve-digit range, so negative prices are allowed; null when absent.
    /// </summary>
    [Ep2XmlItem("Price")]
    [Range(-999999999999, 999999999999)]
	[Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Optional, Common.Enums.Direction.Any)]
	public long? Price { get; set; }

    [Ep2XmlItem("ProdDescript")]
    [MaxLength(80)]
	[Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Optional, Common.Enums.Direction.Any)]
	public string ProductDescription { get; set; }
  }
}
