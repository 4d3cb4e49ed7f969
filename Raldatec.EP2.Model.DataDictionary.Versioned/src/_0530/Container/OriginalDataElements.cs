/*
 * Holds the identifying fields of the originally authorised transaction, mapped to XML names by
 * Ep2XmlItem and checked through DataAnnotations attributes.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container
{
  /// <summary>
  ///   <para>Additional information for initially authorised transaction. </para>
  /// </summary>
  [Ep2XmlItem(Name = "OrignDE")]
  public class OriginalDataElements : Ep2Container
  {
#pragma warning disable 1591
    /// <summary>
    /// MaxLength counts array elements, so the AID holds at most 16 bytes, and a null array passes
    /// this check.
    /// </summary>
    [MaxLength(16), Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
    [Ep2XmlItem(Name = "AID")]
    public byte[] Aid { get; set; }

    /// <summary>
    /// Exactly eight characters, four uppercase letters or digits followed by four digits, so
    /// "AB120034" passes and "ab120034" fails.
    /// </summary>
    [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$"), Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
    [Ep2XmlItem(Name = "TrmID")]
    public string TerminalId { get; set; }

    /// <summary>
    /// An int defaults to 0, which is in range, so a counter that was never set cannot be told
    /// apart from zero.
    /// </summary>
    [Range(0, 99999999), Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
    [Ep2XmlItem(Name = "TrxSeqCnt")]
    public int TransactionSequenceCounter { get; set; }

    [Range(0, 99), Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
    [Ep2XmlItem(Name = "TrxTypeExt")]
    public short TransactionTypeExtension { get; set; }
#pragma warning restore 1591
  }
}
