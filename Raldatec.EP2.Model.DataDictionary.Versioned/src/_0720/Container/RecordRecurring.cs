/*
 * Describes the optional merchant contact data of a recurring record: a web address of up to 80
 * characters and a phone number of up to 20. Each value is limited by a regular expression to
 * allowed Unicode ranges.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container
{
  /// <summary>
  /// Serialized as RecRecurr. The phone number accepts only characters up to U+00FF, a narrower set
  /// than the address, which also admits Greek, Cyrillic, Hebrew and punctuation ranges.
  /// </summary>
  [Ep2XmlItem(Name = "RecRecurr")]
  public class RecordRecurring : Ep2Container
  {
    /// <summary>
    /// EP1 Data Dictionary: Merchant Internet Address
    /// </summary>
    [MaxLength(80)]
    [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u024F|\\u0370-\\u04FF|\\u0590-\\u05FF|\\u1E00-\\u1EFF|\\u2000-\\u206F|\\u20A0-\\u20CF]*$")]
    [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
    [Ep2XmlItem(Name = "MctURL")]
    public string MerchantInternetAddress { get; set; }

    /// <summary>
    /// EP1 Data Dictionary: Merchant Phone Number
    /// </summary>
    [MaxLength(20)]
    [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
    [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
    [Ep2XmlItem(Name = "MctPhone")]
    public string MerchantPhoneNumber { get; set; }
  }
}
