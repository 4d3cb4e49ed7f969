/*
 * Defines a status variant of the configuration data response under the same cfgdatarsp element
 * name, carrying status containers for acquirer init server data, admin data and terminal
 * configuration data in place of the data containers, alongside the mandatory acquirer and SC
 * identifiers and an optional AID list.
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
  [Ep2XmlItem(Name = "cfgdatarsp")]
  public class ConfigDataStatusResponse : Versioned.Common.Ep2Container
  {
    [Range(0, 9999)]
    [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
    [Ep2XmlItem(Name = "msgnum", NamespaceString = "", NamespacePrefix = "", NodeType = XmlNodeType.Attribute)]
    public short MessageNumber { get; set; }

    [Range(0.0, 99999999999.0)]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
    [Ep2XmlItem(Name = "AcqID")]
    public long AcquirerId { get; set; }

    [ValidateEp2Container]
    [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
    public AcquirerInitServerDataStatus AcquirerInitServerDataStatus { get; set; }

    /// <summary>
    /// Named AdminData but typed AdminDataStatus, so code that reaches it by name gets the status
    /// type, not AdminData.
    /// </summary>
    [ValidateEp2Container]
    [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
    public AdminDataStatus AdminData { get; set; }

    /// <summary>
    /// Each byte array is written as one AID child under ListAID.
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
    public TerminalConfigDataStatus TerminalConfigDataStatus { get; set; }
  }
}
