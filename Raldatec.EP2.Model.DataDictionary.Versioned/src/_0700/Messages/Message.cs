/*
 * Base for the message classes: each derived message inherits a mandatory spec version, tagged as
 * the specversion attribute with an empty namespace, and adds its own container.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.Common;
using System.ComponentModel.DataAnnotations;
using System.Xml;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages;

[Ep2XmlItem(Name = "message")]
public class Message : Ep2Container
{
    [Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Mandatory, Common.Enums.Direction.Any, Deviations.None)]
    [Ep2XmlItem(Name = "specversion", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
    public string Ep2SpecVersion { get; set; }
}
