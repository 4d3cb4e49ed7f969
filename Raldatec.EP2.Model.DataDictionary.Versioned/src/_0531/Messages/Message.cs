using System.Xml;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages
{
    /// <summary>
    /// This is the root node for all other messages.
    /// </summary>
    [Ep2XmlItem(Name = "message")]
    public class Message : Ep2Container
    {
        /// <summary>
        /// Provides the version of this specification used to construct this message.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "specversion", NodeType = XmlNodeType.Attribute, NamespaceString = "",
            NamespacePrefix = "")]
        public string Ep2SpecVersion { get; set; }
    }
}
