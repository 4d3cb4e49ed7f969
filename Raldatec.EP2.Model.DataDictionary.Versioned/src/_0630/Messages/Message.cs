using System;
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages
{
    /// <summary>
    /// Base message
    /// </summary>
    [Ep2XmlItem(Name = "message")]
    public class Message : Ep2Container
    {
        /// <summary>
        /// Specification version of the message
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(NodeType = XmlNodeType.Attribute, Name = "specversion", NamespacePrefix = "", NamespaceString = "")]
        public String Ep2SpecVersion { get; set; }
    }
}
