/*
 * Base envelope for the message classes. It is written as a message element, and its mandatory
 * spec version becomes an unprefixed specversion attribute instead of a child element.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;
using System.Xml;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages
{
    [Ep2XmlItem(Name = "message")]
    public class Message : Common.Ep2Container
    {
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "specversion", NodeType = XmlNodeType.Attribute, NamespacePrefix = "", NamespaceString = "")]
        public string Ep2SpecVersion { get; set; }
    }
}
