/*
 * Declares the config data notification: a Message wrapper holding one mandatory
 * ConfigDataNotification, mapped to the "cfgdatantf" XML element. The container carries the SCID
 * and terminal ID, plus optional acquirer init server and terminal configuration blocks that are
 * each validated as nested containers.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.SICONFIG
{
    [Ep2ResponseMessage]
    public class ConfigDataNotificationMessage : Message
    {
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [ValidateEp2Container]
        public ConfigDataNotification ConfigDataNotification { get; set; }
    }

    [Ep2XmlItem(Name = "cfgdatantf")]
    public class ConfigDataNotification : Ep2Container
    {
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
		[Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        [Range(0, 9999)]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Container resolves to the _0520.Container namespace by lookup from the enclosing
        /// namespace, since no using directive imports it here.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [ValidateEp2Container]
        public Container.AcquirerInitServerData AcquirerInitServerData { get; set; }
        
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
	    [Ep2XmlItem(Name = "SCID")]
        [Range(0, 99999999999)]
        public long SCId { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [ValidateEp2Container]
        public Container.TerminalConfigData TerminalConfigData { get; set; }
        
        /// <summary>
        /// Four uppercase letters or digits, then four digits: "AB120034" matches and "ab120034"
        /// fails. RegularExpressionAttribute itself lets null and empty values pass.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
	    [Ep2XmlItem(Name = "TrmID")]
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        public string TerminalId { get; set; }        
    }
}
