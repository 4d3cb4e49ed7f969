using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.SICONFIG
{
  /// <summary>
  /// Content of the SessionEndMessage.
  /// </summary>
  [Ep2XmlItem(Name = "sessend")]
  public class SessionEnd : Ep2Container
  {
    /// <summary>
    /// A nonzero value that identifies the message within the <br />
    /// terminal/acquirer session. <br />
    /// 1-{4} <br />
    /// Optional <br />
    /// </summary>
    [Ep2ConditionCode(Ep2ConditionCode.Optional)]
    [Range(0, 9999)]
    [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
    public short MessageNumber { get; set; }

    /// <summary>
    /// A copy of the same value element's field in the SessionStart message <br />
    /// 1-{10} <br />
    /// Mandatory <br />
    /// </summary>
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
    [Range(0, 99999999999)]
    [Ep2XmlItem(Name = "SCID")]
    public long SCId { get; set; }

    /// <summary>
    /// A copy of the same value element's field in the SessionStart message <br />
    /// An..8 <br />
    /// Mandatory <br />
    /// </summary>
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
    [RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
    [Ep2XmlItem(Name = "TrmID")]
    public string TerminalId { get; set; }

    /// <summary>
    /// Copy from SessionStart message <br />
    /// YYYYMMDD <br />
    /// Mandatory <br />
    /// </summary>
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
    [ValidateDateTimeOffset("yyyyMMdd")]
    [Ep2XmlItem(Name = "LocDate")]
    public string LocalDate { get; set; }
    /// <summary>
    /// Copy from SessionStart message <br />
    /// HHMMSS <br />
    /// Mandatory <br />
    /// </summary>
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
    [RegularExpression(@"^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
    [Ep2XmlItem(Name = "LocTime")]
    public string LocalTime { get; set; }
  }
}
