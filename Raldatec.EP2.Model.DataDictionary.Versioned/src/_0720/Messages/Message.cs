/*
 * Base for the message wrappers: a root element named message carrying a mandatory specversion
 * value that each derived wrapper inherits.
 */
using System.Xml;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages
{
    [Ep2XmlItem(Name = "message")]
    public class Message
        : Ep2Container
    {
        /// <summary>
        /// Declared with node type Attribute and an empty namespace prefix and string.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "specversion", NamespacePrefix = "", NamespaceString = "", NodeType = XmlNodeType.Attribute)]
        public string Ep2SpecVersion { get; set; }
    }
}
