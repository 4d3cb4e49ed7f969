/*
 * Models the configuration data notification tagged cfgdatantf. Besides the message number and the
 * mandatory acquirer and terminal identifiers, it holds six optional configuration sections typed
 * from the _0510.Container namespace, each flagged ValidateEp2Container. A notification may
 * therefore carry any combination of these sections, including none, while the two identifiers
 * must always be present.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.SIINIT
{
    [Ep2XmlItem(Name = "cfgdatantf")]
    public class ConfigDataNotification : Ep2Container
    {

        /// <summary>
        /// Written as an XML attribute; when unset it stays 0, which the 0 to 9999 range accepts.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "msgnum", NamespacePrefix = "", NamespaceString = "", NodeType = XmlNodeType.Attribute)]
        public short MessageNumber { get; set; }

        /// <summary>
        /// This section and the five other section properties carry no Ep2XmlItem of their own and
        /// are left null when the notification does not include them.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public AcquirerConfigData AcquirerConfigData { get; set; }

        /// <summary>
        /// The upper bound of 11 digits exceeds int, so Range takes its double overload here.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public CardProfileTableData CardProfileTableData { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public CertificationAuthData CertificationAuthData { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public TerminalApplicationConfigData TerminalApplicationConfigData { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public TerminalApplicationConfigDataECommerce TerminalApplicationConfigDataECommerce { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public TerminalContactlessApplicationConfigData TerminalContactlessApplicationConfigData { get; set; }

        /// <summary>
        /// Four uppercase letters or digits followed by four digits, giving eight characters in
        /// all, for example ABCD1234.
        /// </summary>
        [RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

    }
}
