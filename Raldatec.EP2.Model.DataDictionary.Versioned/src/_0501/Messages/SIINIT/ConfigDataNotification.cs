/*
 * Carries the cfgdatantf element. Besides msgnum and the mandatory acquirer and terminal
 * identifiers, it holds five optional nested data containers, each marked for its own validation.
 * Because all five are optional, a notification may carry any subset of them.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.SIINIT
{
    using Common.Attributes;
    using Common.Enums;
    using System.ComponentModel.DataAnnotations;
    using System.Xml;

    [Ep2XmlItem(Name = "cfgdatantf")]
    public class ConfigDataNotification : Common.Ep2Container
    {
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespacePrefix = "", NamespaceString = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Typed from the _0501 container namespace, so the nested data follows the same version as
        /// this message.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public _0501.Container.AcquirerConfigData AcquirerConfigData { get; set; }

        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public _0501.Container.CardProfileTableData CardProfileTableData { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public _0501.Container.CertificationAuthData CertificationAuthData { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public _0501.Container.TerminalApplicationConfigData TerminalApplicationConfigData { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public _0501.Container.TerminalApplicationConfigDataECommerce TerminalApplicationConfigDataECommerce { get; set; }

        /// <summary>
        /// Same eight-character pattern as in the acknowledgements: four uppercase letters or
        /// digits, then four digits.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }
    }
}
