/*
 * Supplies the common root element that every message type here derives from. Subclasses inherit a
 * mandatory spec version written as an attribute, then add one payload container of their own.
 */
#region

using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.Common;

#endregion

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Messages
{
    [Ep2XmlItem(Name = "message")]
    public class Message : Ep2Container
    {
        /// <summary>
        /// Written as the "specversion" attribute on the root element, with an empty namespace and
        /// prefix, rather than as a child element. It is mandatory in every direction.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "specversion", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public string Ep2SpecVersion { get; set; }
    }
}
