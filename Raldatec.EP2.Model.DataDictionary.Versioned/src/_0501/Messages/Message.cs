/*
 * Base class of each SIINIT message wrapper. It adds the mandatory specversion attribute, with no
 * namespace prefix, to the message element, and each subclass supplies the single container it
 * carries.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages
{
    using Common.Attributes;
    using Common.Enums;
    using System.Xml;

    [Ep2XmlItem(Name = "message")]
    public class Message : Common.Ep2Container
    {
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "specversion", NodeType = XmlNodeType.Attribute, NamespacePrefix = "", NamespaceString = "")]
        public string Ep2SpecVersion { get; set; }
    }
}
