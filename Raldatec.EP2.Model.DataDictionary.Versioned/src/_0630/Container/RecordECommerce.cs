/*
 * Carries one e-commerce product line under RecECom: an order identifier, a price and a product
 * description, all optional.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

#pragma warning disable 1591

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container
{
  /// <summary>
  /// RecordECommerce container data object from EP2
  /// </summary>
  [Ep2XmlItem("RecECom")]
  public class RecordECommerce : Ep2Container
  {
    /// <summary>
    /// The class admits U+0000 to U+007E and U+00A0 to U+00FF, so "é" passes but "€" or U+0080
    /// fail; at most 18 characters.
    /// </summary>
    [Ep2XmlItem("OrderID")]
    [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
    [MaxLength(18)]
	[Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Optional, Common.Enums.Direction.Any)]
	public string OrderID { get; set; }

    /// <summary>
    /// Nullable, so an unset price stays null; the signed twelve-digit range needs long.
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
