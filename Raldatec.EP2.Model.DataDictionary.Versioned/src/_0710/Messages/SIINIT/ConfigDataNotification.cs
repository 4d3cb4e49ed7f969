/*
 * Models the cfgdatantf element that delivers configuration data. Besides the msgnum attribute and
 * the mandatory acquirer and terminal ids, it can carry up to six nested containers from the
 * _0710.Container namespace, each marked Optional. ConfigDataNotificationMessage wraps it as a
 * response payload, and ConfigDataAck has the same id members for the acknowledgement.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container;

// ReSharper disable InconsistentNaming
#pragma warning disable 1591

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.SIINIT
{
    [Ep2XmlItem(Name = "cfgdatantf")]
    public class ConfigDataNotification : Ep2Container
    {
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }
        
        /// <summary>
        /// The six nested containers are interleaved with the two ids in alphabetical order of
        /// property name, matching the ordering of the other containers here. Their Optional codes
        /// allow any combination of them, including none.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public AcquirerConfigData AcquirerConfigData { get; set; }

        /// <summary>
        /// Mandatory even though every configuration block is optional. An unset value reads 0,
        /// which the range accepts.
        /// </summary>
        [Range(0, 99999999999.0)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public CardProfileTableData CardProfileTableData { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public CertificationAuthData CertificationAuthData { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public TerminalApplicationConfigData TerminalApplicationConfigData { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public TerminalApplicationConfigDataECommerce TerminalApplicationConfigDataECommerce { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public TerminalContactlessApplicationConfigData TerminalContactlessApplicationConfigData { get; set; }

        /// <summary>
        /// Four uppercase letters or digits then four digits, with no empty alternative, so an
        /// empty string is not matched by this pattern.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }
    }
}
