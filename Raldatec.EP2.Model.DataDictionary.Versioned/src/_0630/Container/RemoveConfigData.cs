/*
 * Names configuration to remove by acquirer ID, AID and RID. All three are optional, and this
 * class does not require any particular combination of them.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

#pragma warning disable 1591

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container
{
  /// <summary>
  /// RemoveConfigData container data object from EP2
  /// </summary>
  [Ep2XmlItem("remcfgdata")]
  public class RemoveConfigData : Ep2Container
  {
    [Ep2XmlItem("AcqID")]
    [Range(0, 99999999999)]
	[Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Optional, Common.Enums.Direction.Any)]
	public long? AcquirerId { get; set; }

    /// <summary>
    /// MaxLength on a byte array bounds its length, so AID takes up to 16 bytes and RID up to 5; an
    /// empty array passes.
    /// </summary>
    [Ep2XmlItem("AID")]
    [MaxLength(16)]
	[Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Optional, Common.Enums.Direction.Any)]
	public byte[] Aid { get; set; }

    [Ep2XmlItem("RID")]
    [MaxLength(5)]
	[Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Optional, Common.Enums.Direction.Any)]
	public byte[] Rid { get; set; }
  }
}
