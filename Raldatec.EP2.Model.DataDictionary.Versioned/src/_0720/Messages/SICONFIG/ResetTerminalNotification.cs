/*
 * Describes the resettrmntf XML element. It has the same three fields and rules as the reset
 * acknowledgement, and no nested container is required.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.SICONFIG
{
  [Ep2XmlItem(Name = "resettrmntf")]
  public class ResetTerminalNotification : Ep2Container
  {
    [Range(0, 9999)]
    [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
    [Ep2XmlItem(Name = "msgnum", NodeType = System.Xml.XmlNodeType.Attribute, NamespacePrefix = "", NamespaceString = "")]
    public short MessageNumber { get; set; }

    [Range(0, 99999999999)]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
    [Ep2XmlItem(Name = "SCID")]
    public long SCId { get; set; }

    /// <summary>
    /// Must be four uppercase letters or digits followed by four digits, for example "1A2B0007".
    /// </summary>
    [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
    [Ep2XmlItem(Name = "TrmID")]
    public string TerminalId { get; set; }
  }
}
