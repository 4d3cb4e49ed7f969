/*
 * Base class for the message wrappers; every SIINIT wrapper here derives from it. It adds a
 * mandatory specversion value, declared as an XML attribute node with an empty namespace and
 * prefix rather than as an element.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.Xml;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages
{
    [Ep2XmlItem(Name = "message")]
    public class Message : Ep2Container
    {
        [Ep2ConditionCode(conditionCode: Ep2ConditionCode.Mandatory, deviation: Model.Common.Deviations.None)]
        [Ep2XmlItem(Name = "specversion",
            NodeType = XmlNodeType.Attribute,
            NamespaceString = "",
            NamespacePrefix = "")]
        public string Ep2SpecVersion { get; set; }
    }
}
