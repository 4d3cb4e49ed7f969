/*
 * Carries the remcfgdatantf element. Unlike the configuration data notification, its one nested
 * container, the removal data, is mandatory alongside the acquirer and terminal identifiers.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.SIINIT
{
    using Common.Attributes;
    using Common.Enums;
    using System.ComponentModel.DataAnnotations;
    using System.Xml;

    [Ep2XmlItem(Name = "remcfgdatantf")]
    public class RemoveConfigDataNotification : Common.Ep2Container
    {
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespacePrefix = "", NamespaceString = "")]
        public short MessageNumber { get; set; }

        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// Marked Mandatory, unlike the optional nested containers of the configuration data
        /// notification, and validated as a container of its own.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public _0501.Container.RemoveConfigData RemoveConfigData { get; set; }

        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }
    }
}
