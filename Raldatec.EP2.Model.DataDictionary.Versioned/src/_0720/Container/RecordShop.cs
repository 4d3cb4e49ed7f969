using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container
{
  /// <summary>
  /// Serialized as RecShop. Price is a signed, nullable long bounded to twelve digits either way,
  /// so -999999999999 is accepted and 1000000000000 is not. The description allows up to 80
  /// characters from the same blocks as the merchant URL.
  /// </summary>
  [Ep2XmlItem(Name = "RecShop")]
  public class RecordShop : Ep2Container
  {
    /// <summary>
    /// EP1 Data Dictionary: Price with Currency or Country Code
    /// Range and optionality adapted.
    /// </summary>
    [Range(-999999999999, 999999999999)]
    [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
    [Ep2XmlItem(Name = "Price")]
    public long? Price { get; set; }

    /// <summary>
    /// EP2 Data Dictionary: Product Description
    /// Optionality adapted.
    /// </summary>
    [MaxLength(80)]
    [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u024F|\\u0370-\\u04FF|\\u0590-\\u05FF|\\u1E00-\\u1EFF|\\u2000-\\u206F|\\u20A0-\\u20CF]*$")]
    [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
    [Ep2XmlItem(Name = "ProdDescript")]
    public string ProductDescription { get; set; }
  }
}
