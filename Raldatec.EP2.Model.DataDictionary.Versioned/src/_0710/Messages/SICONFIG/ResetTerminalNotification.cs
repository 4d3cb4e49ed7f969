using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.SICONFIG
{
  /// <summary>
  /// Content of the ResetTerminalNotificationMessage.
  /// </summary>
  [Ep2XmlItem(Name = "resettrmntf")]
  public class ResetTerminalNotification : Ep2Container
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
  }
}
