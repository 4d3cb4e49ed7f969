/*
 * Serves as the base of the SIINIT message wrappers, each of which adds one mandatory container.
 * It holds the spec version, mapped to a specversion item with node type Attribute and empty
 * namespace settings.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages
{
    [Ep2XmlItem(Name = "message")]
    public class Message : Ep2Container
    {

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "specversion", NamespacePrefix = "", NamespaceString = "", NodeType = XmlNodeType.Attribute)]
        public string Ep2SpecVersion { get; set; }

    }
}
