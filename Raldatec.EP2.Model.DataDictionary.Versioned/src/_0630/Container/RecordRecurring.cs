/*
 * Holds merchant contact details under RecRecurr: an internet address of up to 80 characters and a
 * phone number of up to 20, both optional.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

#pragma warning disable 1591

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container
{
  /// <summary>
  /// RecordRecurring container data object from EP2
  /// </summary>
  [Ep2XmlItem("RecRecurr")]
  public class RecordRecurring : Ep2Container
  {
    [Ep2XmlItem("MctURL")]
    [MaxLength(80)]
	[Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Optional, Common.Enums.Direction.Any)]
	public string MerchantInternetAddress { get; set; }

    /// <summary>
    /// Kept as a string, so a leading plus sign or zero survives; only the length is checked.
    /// </summary>
    [Ep2XmlItem("MctPhone")]
    [MaxLength(20)]
	[Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Optional, Common.Enums.Direction.Any)]
	public string MerchantPhoneNumber { get; set; }
  }
}
