using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container
{
  /// <summary>
  /// Serialized as RestrictionsAID. The AID (up to 16 bytes) and the item list are mandatory. The
  /// list holds at most 20 entries, each validated as a container itself. LoyaltyAuthReslt is a
  /// nullable Int16, so it is left out when unset; a set value lies within the allowed 0-9.
  /// </summary>
  [Ep2XmlItem(Name = "RestrictionsAID")]
  public class RestrictionsPerAid : Ep2Container
  {
    /// <summary>
    /// EP2 Data Dictionary: AID
    /// </summary>
    [MaxLength(16)]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
    [Ep2XmlItem(Name = "AID")]
    public byte[] Aid { get; set; }

    /// <summary>
    /// EP1 Data Dictionary: Item
    /// </summary>
    [ValidateEp2Container]
    [MaxListLength(20)]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
    public List<Item> Item { get; set; }

    /// <summary>
    /// EP1 Data Dictionary: Loyalty Authorization Result
    /// </summary>
    [Range(0, 9)]
    [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
    [Ep2XmlItem(Name = "LoyaltyAuthReslt")]
    public Int16? LoyaltyAuthReslt { get; set; }
  }
}
