/*
 * Declares the remove config data notification: a Message wrapper around the "remcfgdatantf"
 * container. That container pairs the SCID and terminal ID with a mandatory RemoveConfigData block
 * from the _0520.Container namespace, validated as a nested container.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container;
using System.ComponentModel.DataAnnotations;
using System.Xml;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.SICONFIG
{
    [Ep2ResponseMessage]
    public class RemoveConfigDataNotificationMessage : Message
    {
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [ValidateEp2Container]
        public RemoveConfigDataNotification RemoveConfigDataNotification { get; set; }
    }

    [Ep2XmlItem(Name = "remcfgdatantf")]
    public class RemoveConfigDataNotification : Ep2Container
    {
        /// <summary>
        /// "msgnum" is written as an XML attribute with no namespace rather than as a child
        /// element, and an unset value is 0.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        [Range(0, 9999)]
        public short MessageNumber { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [ValidateEp2Container]
        public RemoveConfigData RemoveConfigData { get; set; }

        /// <summary>
        /// The long literal bound exceeds the int range, so RangeAttribute's double overload
        /// applies here.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
	    [Ep2XmlItem(Name = "SCID")]
        [Range(0, 99999999999)]
        public long SCId { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
	    [Ep2XmlItem(Name = "TrmID")]
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        public string TerminalId { get; set; }
    }
}
