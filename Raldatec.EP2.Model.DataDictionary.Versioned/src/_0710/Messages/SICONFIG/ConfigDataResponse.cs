using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.SICONFIG
{
  /// <summary>
  /// Content of the ConfigDataResponseMessage.
  /// </summary>
  [Ep2XmlItem(Name = "cfgdatarsp")]
  public class ConfigDataResponse:Ep2Container
  {
    /// <summary>
    /// A copy of the same value element's field in the SessionStart message <br />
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
    /// A new terminal configuration to <br />
    /// be sent to the terminal <br />
    /// Optional <br />
    /// </summary>
    [Ep2ConditionCode(Ep2ConditionCode.Optional)]
    [ValidateEp2Container]
    public TerminalContactlessApplicationConfigData TerminalContactlessApplicationConfigData { get; set; }

    /// <summary>
    /// Certification Authority and Contactless Reader Public Key entries to be sent to the terminal <br />
    /// Optional <br />
    /// </summary>
    [Ep2ConditionCode(Ep2ConditionCode.Optional)]
    [ValidateEp2Container]
    public CertificationAuthData CertificationAuthData { get; set; }

    /// <summary>
    /// A new acquirer descriptions file configuration to be <br />
    /// sent to the terminal. This file is encrypted. <br />
    /// Optional <br />
    /// </summary>
    [Ep2ConditionCode(Ep2ConditionCode.Optional)]
    [ValidateEp2Container]
    public AcquirerInitServerData AcquirerInitServerData { get; set; }

    /// <summary>
    /// A new terminal configuration to be sent to the terminal <br />
    /// Optional <br />
    /// </summary>
    [Ep2ConditionCode(Ep2ConditionCode.Optional)]
    [ValidateEp2Container]
    public TerminalApplicationConfigData TerminalApplicationConfigData { get; set; }

    /// <summary>
    /// A new terminal configuration to be sent to the terminal <br />
    /// Optional <br />
    /// </summary>
    [Ep2ConditionCode(Ep2ConditionCode.Optional)]
    [ValidateEp2Container]
    public TerminalConfigData TerminalConfigData { get; set; }

    /// <summary>
    /// A new card profiles file configuration to be <br />
    /// sent to the terminal. This file is encrypted. <br />
    /// Optional <br />
    /// </summary>
    [Ep2ConditionCode(Ep2ConditionCode.Optional)]
    [ValidateEp2Container]
    public CardProfileTableData CardProfileTableData { get; set; }

    /// <summary>
    /// A new list of AIDs for card selection sent to the terminal. <br />
    /// Optional <br />
    /// </summary>
    [Ep2ConditionCode(Ep2ConditionCode.Optional)]
    [Ep2XmlByteArrayListItem(Name = "ListAID", ListItemXmlName = "AID")]
    public List<byte[]> ListOfAids { get; set; }

    /// <summary>
    /// A new configuration for eCommerce transactions to be <br />
    /// sent to the terminal. <br />
    /// Optional <br />
    /// </summary>
    [Ep2ConditionCode(Ep2ConditionCode.Optional)]
    [ValidateEp2Container]
    public TerminalApplicationConfigDataECommerce TerminalApplicationConfigDataECommerce { get; set; }
  }
}
