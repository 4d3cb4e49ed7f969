using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.SICONFIG
{
  /// <summary>
  /// Content of the SessionStartMessage.
  /// </summary>
  [Ep2XmlItem(Name = "sessstart")]
  public class SessionStart : Ep2Container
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
    /// Configuration Download Mode<br />
    /// 0 = old file download - do not combine files in the<br />
    /// response (even if an old terminal is using this<br />
    /// protocol version)<br />
    /// 1 = combined file download - can combine files in the<br />
    /// response<br />
    /// 1-{1}<br />
    /// Mandatory <br />
    /// </summary>
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
    [Range(0, 1)]
    [Ep2XmlItem(Name = "ConfDlMode")]
    public short ConfigDownloadMode { get; set; }

    /// <summary>
    /// The identification of the Site Configuration Application<br />
    /// residing on the terminal equipment.<br />
    /// 1-{10}<br />
    /// Mandatory <br />
    /// </summary>
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
    [Range(0, 99999999999)]
    [Ep2XmlItem(Name = "SCID")]
    public long SCId { get; set; }

    /// <summary>
    /// The Terminal Identification.<br />
    /// An..8<br />
    /// Mandatory <br />
    /// </summary>
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
    [RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
    [Ep2XmlItem(Name = "TrmID")]
    public string TerminalId { get; set; }
  }
}
