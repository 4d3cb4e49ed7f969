using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container
{
  /// <summary>
  /// Serialized as remcfgdata. Both fields are optional, so an instance may carry neither.
  /// AcquirerId must be between 0 and 99999999999 (eleven digits), and the AID is at most 16 bytes.
  /// </summary>
  [Ep2XmlItem(Name = "remcfgdata")]
  public class RemoveConfigData : Ep2Container
  {
    /// <summary>
    /// EP2 Data Dictionary: Acquirer ID
    /// Range and length applied from the BnpAdjustmentRequest.
    /// </summary>
    [Range(0d, 99999999999d)]
    [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
    [Ep2XmlItem(Name = "AcqID")]
    public long? AcquirerId { get; set; }

    /// <summary>
    /// EP2 Data Dictionary: AID
    /// </summary>
    [MaxLength(16)]
    [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
    [Ep2XmlItem(Name = "AID")]
    public byte[] Aid { get; set; }
  }
}
