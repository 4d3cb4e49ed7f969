/*
 * Declares the 0730 COI config data response containers and the message that wraps the status
 * variant. Attributes on each property give its XML name, whether it is mandatory or optional, and
 * its allowed range. ConfigDataResponse and ConfigDataStatusResponse share the root name
 * cfgdatarsp and the same scalar fields. They differ in that the status variant holds the Status
 * container types.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.COI
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Xml;

    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

    [Ep2XmlItem(Name = "cfgdatarsp")]
    public class ConfigDataResponse : Ep2Container
    {
        /// <summary>
        /// Written as the msgnum attribute with an empty namespace; the range 0 to 9999 fits in a
        /// short.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        [Range(0, 9999)]
        public short MessageNumber { get; set; }

        /// <summary>
        /// The upper bound 99,999,999,999 exceeds the Int32 range, which is why long is used; SCId
        /// has the same bound.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AcqID")]
        [Range(0, 99_999999_999)]
        public long AcquirerId { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public Container.AcquirerInitServerData AcquirerInitServerData { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public Container.AdminData AdminData { get; set; }

        /// <summary>
        /// Serialized as a ListAID element holding one AID child per byte array.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlByteArrayListItem(Name = "ListAID", ListItemXmlName = "AID")]
        public List<byte[]> ListOfAids { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "SCID")]
        [Range(0, 99_999999_999)]
        public long SCId { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public Container.TerminalConfigData TerminalConfigData { get; set; }
    }

    /// <summary>
    /// Response message whose only content is the mandatory status response container.
    /// </summary>
    [Ep2ResponseMessage]
    public class ConfigDataStatusResponseMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public ConfigDataStatusResponse ConfigDataStatusResponse { get; set; }
    }

    [Ep2XmlItem(Name = "cfgdatarsp")]
    public class ConfigDataStatusResponse : Ep2Container
    {
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        [Range(0, 9999)]
        public short MessageNumber { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AcqID")]
        [Range(0, 99_999999_999)]
        public long AcquirerId { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public Container.AcquirerInitServerDataStatus AcquirerInitServerDataStatus { get; set; }

        /// <summary>
        /// Named AdminData as in ConfigDataResponse, although its type is AdminDataStatus.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public Container.AdminDataStatus AdminData { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlByteArrayListItem(Name = "ListAID", ListItemXmlName = "AID")]
        public List<byte[]> ListOfAids { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "SCID")]
        [Range(0, 99_999999_999)]
        public long SCId { get; set; }

        /// <summary>
        /// Status counterpart of TerminalConfigData, optional like the other nested containers.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public Container.TerminalConfigDataStatus TerminalConfigDataStatus { get; set; }
    }
}
