/*
 * Describes the cfgdatarsp XML element. Its properties are mapped to XML names and checked by
 * attribute-driven validation, with no logic of its own. Only SCID and TrmID are marked Mandatory.
 * The message number, the AID list and the six nested configuration containers are all Optional,
 * so any subset of the containers may be present. Each nested container carries
 * ValidateEp2Container, so its own rules are checked as part of this object.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.SICONFIG
{
  [Ep2XmlItem(Name = "cfgdatarsp")]
  public class ConfigDataResponse : Ep2Container
  {
    /// <summary>
    /// Written as the msgnum attribute with an empty namespace. The range limits it to 0 through
    /// 9999, although short itself allows up to 32767.
    /// </summary>
    [Range(0, 9999)]
    [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
    [Ep2XmlItem(Name = "msgnum", NodeType = System.Xml.XmlNodeType.Attribute, NamespacePrefix = "", NamespaceString = "")]
    public short MessageNumber { get; set; }

    [ValidateEp2Container]
    [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
    public AcquirerInitServerData AcquirerInitServerData { get; set; }

    [ValidateEp2Container]
    [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
    public CardProfileTableData CardProfileTableData { get; set; }

    [ValidateEp2Container]
    [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
    public CertificationAuthData CertificationAuthData { get; set; }

    /// <summary>
    /// Serialized as a ListAID element holding one AID child for each byte array.
    /// </summary>
    [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
    [Ep2XmlByteArrayListItem(Name = "ListAID", ListItemXmlName = "AID")]
    public List<byte[]> ListOfAids { get; set; }

    /// <summary>
    /// The 99999999999 bound is too large for int, so the double overload of Range applies,
    /// allowing values up to eleven digits.
    /// </summary>
    [Range(0, 99999999999)]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
    [Ep2XmlItem(Name = "SCID")]
    public long SCId { get; set; }

    [ValidateEp2Container]
    [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
    public TerminalApplicationConfigData TerminalApplicationConfigData { get; set; }

    [ValidateEp2Container]
    [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
    public TerminalApplicationConfigDataECommerce TerminalApplicationConfigDataECommerce { get; set; }

    [ValidateEp2Container]
    [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
    public TerminalContactlessApplicationConfigData TerminalContactlessApplicationConfigData { get; set; }

    [ValidateEp2Container]
    [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
    public TerminalConfigData TerminalConfigData { get; set; }

    [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
    [Ep2XmlItem(Name = "TrmID")]
    public string TerminalId { get; set; }
  }
}
