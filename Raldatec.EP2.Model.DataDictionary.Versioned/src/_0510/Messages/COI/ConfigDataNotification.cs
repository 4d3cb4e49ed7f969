/*
 * Defines the config data notification container, serialized as "cfgdatantf", whose attributes set
 * each field's XML name, value range and condition code. AdminData and TerminalConfigData each
 * become mandatory only when the other is null. The two nested classes decide that condition from
 * the instance being validated.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.COI
{
    [Ep2XmlItem(Name = "cfgdatantf")]
    public class ConfigDataNotification : Ep2Container
    {
        #region Part 18 Table_8_4_31
        /// <summary>
        /// Written as an XML attribute with an empty namespace rather than as a child element. The
        /// 0 to 9999 range fits in a short.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// The upper bound has 11 digits, which is beyond int, so the bound is written as a double
        /// and the value is held as a long.
        /// </summary>
        [Range(0d, 99999999999d)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// Mandatory through WhenNotTcd, so it is required only when TerminalConfigData is null.
        /// When present, its own fields are validated as a nested container.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(typeof(WhenNotTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public AdminData AdminData { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "DataProcCmd")]
        public short DataProcessingCommand { get; set; }

        [Range(0d, 99999999999d)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "SCID")]
        public long SCId { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(typeof(WhenNotAd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public TerminalConfigData TerminalConfigData { get; set; }

        /// <summary>
        /// Returns false for any container that is not a ConfigDataNotification, so the rule never
        /// makes AdminData mandatory on other types.
        /// </summary>
        public class WhenNotTcd : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                return instance is ConfigDataNotification && ((ConfigDataNotification) instance).TerminalConfigData == null;
            }
        }

        /// <summary>
        /// Mirrors WhenNotTcd: TerminalConfigData is required only when AdminData is null.
        /// </summary>
        public class WhenNotAd : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                return instance is ConfigDataNotification && ((ConfigDataNotification) instance).AdminData == null;
            }
        }

        #endregion


    }
}
