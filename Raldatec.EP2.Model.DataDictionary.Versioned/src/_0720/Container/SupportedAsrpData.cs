/*
 * Holds one ApSelectionRuleProviderDefinition entry: a mandatory ID of at most two bytes and a
 * mandatory list of byte-array values. It is serialized under SupportedASRPD.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container
{
  /// <summary>
  /// Value is written as a ListASRPD element with one ASRPDValue child per byte array. Unlike Id,
  /// neither the list nor its entries carry a length limit here.
  /// </summary>
  [Ep2XmlItem(Name = "SupportedASRPD")]
  public class SupportedAsrpData : Ep2Container
  {
    /// <summary>
    /// EP1 Data Dictionary: ApSelectionRuleProviderDefinition ID
    /// </summary>
    [MaxLength(2)]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
    [Ep2XmlItem(Name = "ASRPDID")]
    public byte[] Id { get; set; }

    /// <summary>
    /// EP2 Data Dictionary: ApSelectionRuleProviderDefinition Value
    /// </summary>
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
    [Ep2XmlByteArrayListItem(Name = "ListASRPD", ListItemXmlName = "ASRPDValue")]
    public List<byte[]> Value { get; set; }
  }
}
