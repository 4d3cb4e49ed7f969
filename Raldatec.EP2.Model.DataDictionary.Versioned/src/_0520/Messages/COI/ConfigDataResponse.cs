/*
 * Defines the configuration data response container, element cfgdatarsp: acquirer and SC
 * identifiers are mandatory, while acquirer init server data, admin data, the AID list and
 * terminal configuration data are each optional and may all be absent together.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Xml;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.COI
{
  /// <summary>
  /// ConfigDataStatusResponse uses the same element name, so the name alone doesn't tell the two
  /// apart.
  /// </summary>
  [Ep2XmlItem(Name = "cfgdatarsp")]
  public class ConfigDataResponse : Versioned.Common.Ep2Container
  {
    [Range(0, 9999)]
    [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
    [Ep2XmlItem(Name = "msgnum", NamespaceString = "", NamespacePrefix = "", NodeType = XmlNodeType.Attribute)]
    public short MessageNumber { get; set; }

    /// <summary>
    /// Double bounds keep the 11-digit upper limit, beyond int range, in RangeAttribute's double
    /// overload.
    /// </summary>
    [Range(0.0, 99999999999.0)]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
    [Ep2XmlItem(Name = "AcqID")]
    public long AcquirerId { get; set; }

    [ValidateEp2Container]
    [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
    public AcquirerInitServerData AcquirerInitServerData { get; set; }

    [ValidateEp2Container]
    [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
    public AdminData AdminData { get; set; }

    /// <summary>
    /// Each byte array becomes one AID child under ListAID.
    /// </summary>
    [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
    [Ep2XmlByteArrayListItem(Name = "ListAID", ListItemXmlName = "AID")]
    public List<byte[]> ListOfAids { get; set; }

    [Range(0.0, 99999999999.0)]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
    [Ep2XmlItem(Name = "SCID")]
    public long SCId { get; set; }

    [ValidateEp2Container]
    [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
    public TerminalConfigData TerminalConfigData { get; set; }
  }
}
