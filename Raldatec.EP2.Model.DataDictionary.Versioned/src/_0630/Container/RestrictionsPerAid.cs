/*
 * Lists the restrictions for one application identifier under RestrictionsAID. The AID and the
 * Item list are mandatory, and the loyalty result is optional.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

#pragma warning disable 1591

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container
{
  /// <summary>
  /// RestrictionsPerAid container data object from EP2
  /// </summary>
  [Ep2XmlItem("RestrictionsAID")]
  public class RestrictionsPerAid : Ep2Container
  {
    /// <summary>
    /// Unlike in RemoveConfigData, the AID is mandatory here; MaxLength counts bytes, so it can be
    /// up to 16.
    /// </summary>
    [Ep2XmlItem("AID")]
    [MaxLength(16)]
	[Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Mandatory, Common.Enums.Direction.Any)]
	public byte[] Aid { get; set; }

    /// <summary>
    /// The Item list carries MaxListLength(20) as well as ValidateEp2Container, and it is mandatory
    /// in any direction.
    /// </summary>
    [ValidateEp2Container]
    [MaxListLength(20)]
	[Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Mandatory, Common.Enums.Direction.Any)]
	public System.Collections.Generic.List<Item> Item { get; set; }

    /// <summary>
    /// Nullable short limited to 0 to 9; an unset value is left out.
    /// </summary>
    [Ep2XmlItem("LoyaltyAuthReslt")]
    [Range(0, 9)]
	[Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Optional, Common.Enums.Direction.Any)]
	public short? LoyaltyAuthReslt { get; set; }
  }
}
