/*
 * Base for the message wrappers in this version. It maps to the message element and holds the spec
 * version, which each wrapper inherits alongside its own payload container.
 */
using System.Xml;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages
{
    [Ep2XmlItem(Name = "message")]
    public class Message : Ep2Container
    {
        /// <summary>
        /// Carried as an XML attribute with no namespace or prefix. No pattern or range is
        /// attached, so its text is not format-checked here.
        /// </summary>
        [Ep2XmlItem(Name = "specversion", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public string Ep2SpecVersion { get; set; }
    }
}
