/*
 * Declares the container for an acquirer configuration-data notification, named "cfgdatantf". It
 * holds an optional message number, a mandatory acquirer id and a mandatory terminal id. It also
 * holds six optional nested configuration containers, each tagged for container validation. The
 * pattern and range rules sit on the scalar fields, and each nested container brings its own
 * rules.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using System.ComponentModel.DataAnnotations;
using System.Xml;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.SIINIT
{
    /// <summary>
    /// Acquirer Config Data Notification
    /// </summary> 
    [Ep2XmlItem(Name = "cfgdatantf")]
    public class ConfigDataNotification : Ep2Container
    {
        /// <summary>
        /// An unset short stays 0, which lies inside 0–9999. A value above 9999 fails even though
        /// short could hold it.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber
        {
            get;
            set;
        }

        /// <summary>
        /// The bound is eleven digits, too large for int, so the double overload of RangeAttribute
        /// applies. For example, 12345678901 passes and 123456789012 fails.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId
        {
            get;
            set;
        }

        /// <summary>
        /// All six nested containers are optional, so any subset, including none, fits the
        /// condition codes declared here. A container that is present is tagged for its own
        /// validation.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional)]
        public CardProfileTableData CardProfileTableData
        {
            get;
            set;
        }

        [ValidateEp2Container]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional)]
        public TerminalContactlessApplicationConfigData TerminalContactlessApplicationConfigData
        {
            get;
            set;
        }

        [ValidateEp2Container]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional)]
        public AcquirerConfigData AcquirerConfigData
        {
            get;
            set;
        }

        [ValidateEp2Container]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional)]
        public TerminalApplicationConfigData TerminalApplicationConfigData
        {
            get;
            set;
        }

        [ValidateEp2Container]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional)]
        public TerminalApplicationConfigDataECommerce TerminalApplicationConfigDataECommerce
        {
            get;
            set;
        }

        [ValidateEp2Container]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Optional)]
        public CertificationAuthData CertificationAuthData
        {
            get;
            set;
        }

        /// <summary>
        /// The pattern needs four uppercase letters or digits and then four digits.
        /// RegularExpressionAttribute lets null or empty through.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId
        {
            get;
            set;
        }
    }
}
