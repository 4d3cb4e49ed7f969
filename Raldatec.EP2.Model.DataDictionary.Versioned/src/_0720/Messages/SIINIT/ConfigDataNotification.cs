/*
 * Defines the cfgdatantf container. It holds mandatory acquirer and terminal IDs, an optional
 * message number attribute, and six optional nested configuration containers, each marked for
 * nested validation, so a notification may carry any combination of them or none.
 */
#region

using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container;

#endregion

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.SIINIT
{
    /// <summary>
    /// AcquirerId's Range resolves to the double overload because 99999999999 exceeds int.
    /// TerminalId must be four uppercase letters or digits followed by four digits, as in ABCD1234.
    /// </summary>
    [Ep2XmlItem(Name = "cfgdatantf")]
    public class ConfigDataNotification
        : Ep2Container
    {
        #region Properties

        /// <summary>
        /// The nested container properties have no Ep2XmlItem of their own. The containers shown
        /// here declare their element name on the class instead.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public AcquirerConfigData AcquirerConfigData { get; set; }

        /// <summary>
        ///     Acquirer ID.
        /// </summary>
        [Ep2XmlItem(Name = "AcqID")]
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public long AcquirerId { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public CardProfileTableData CardProfileTableData { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public CertificationAuthData CertificationAuthData { get; set; }

        /// <summary>
        /// A non-nullable short, so it holds 0 when never set, which still lies inside Range(0,
        /// 9999).
        /// </summary>
        [Ep2XmlItem(Name = "msgnum", NamespacePrefix = "", NamespaceString = "", NodeType = XmlNodeType.Attribute)]
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public short MessageNumber { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public TerminalApplicationConfigData TerminalApplicationConfigData { get; set; }

        /// <summary>
        /// The plain, ECommerce and contactless terminal application sets are separate optional
        /// properties, and any of them may be present together.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public TerminalApplicationConfigDataECommerce TerminalApplicationConfigDataECommerce { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public TerminalContactlessApplicationConfigData TerminalContactlessApplicationConfigData { get; set; }

        /// <summary>
        ///     Terminal ID.
        /// </summary>
        [Ep2XmlItem(Name = "TrmID")]
        [RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public string TerminalId { get; set; }

        #endregion
    }
}
