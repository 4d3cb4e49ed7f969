using System.ComponentModel.DataAnnotations;
using System.Xml;

using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.COI
{
  /// <summary>
  /// Formerly: 86 -- COIP2 -- Configuration Data Acknowledge Message
  /// </summary>
  [Ep2XmlItem(Name = "cfgdataack")]
  public class ConfigDataAck : Ep2Container
  {
    /// <summary>
    /// Gets or sets the message number.
    /// E.g 1
    /// </summary>
    [Range(0, 9999)]
    [Ep2ConditionCode(Ep2ConditionCode.Optional)]
    [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
    public short MessageNumber { get; set; }

    /// <summary>
    /// Gets or sets the acquirer id.
    /// Mandatory
    /// </summary>
    [Range(0d, 99999999999d)]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
    [Ep2XmlItem(Name = "AcqID")]
    public long AcquirerId { get; set; }

    /// <summary>
    /// Gets or sets the sc id.
    /// Mandatory
    /// </summary>
    [Range(0d, 99999999999d)]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
    [Ep2XmlItem(Name = "SCID")]
    public long SCId { get; set; }
  }
}
