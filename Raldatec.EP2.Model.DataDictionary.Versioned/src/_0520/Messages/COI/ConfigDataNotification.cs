/*
 * Defines the configuration data notification container, written as element cfgdatantf, with
 * acquirer, SC and processing-command fields plus admin data and terminal configuration data. Two
 * nested conditions tie the mandatory status of each nested container to the other being null.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.COI
{
    using System.ComponentModel.DataAnnotations;
    using System.Xml;

    using Raldatec.EP2.Model.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
    using Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container;

    [Ep2XmlItem(Name = "cfgdatantf")]
    public class ConfigDataNotification : Ep2Container
    {
        /// <summary>
        /// Applies only to a ConfigDataNotification whose TerminalConfigData is null; any other
        /// container type yields false.
        /// </summary>
        public class WhenNotTcd : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Versioned.Common.Ep2Container instance)
            {
                if (!(instance is ConfigDataNotification))
                {
                    return false;
                }

                return ((ConfigDataNotification)instance).TerminalConfigData == null;
            }
        }

        /// <summary>
        /// Mirror of WhenNotTcd, keyed on AdminData being null.
        /// </summary>
        public class WhenNotAd : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Versioned.Common.Ep2Container instance)
            {
                if (!(instance is ConfigDataNotification))
                {
                    return false;
                }

                return ((ConfigDataNotification)instance).AdminData == null;
            }
        }

        /// <summary>
        /// Written as the msgnum attribute in no namespace rather than as a child element.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "msgnum", NamespaceString = "", NamespacePrefix = "", NodeType = XmlNodeType.Attribute)]
        public short MessageNumber { get; set; }

        /// <summary>
        /// 99999999999 exceeds int range, so this literal picks RangeAttribute's double overload;
        /// long is needed to hold its 11 digits.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// Mandatory only while TerminalConfigData is null; with both containers null, both
        /// conditions apply.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(typeof(WhenNotTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public AdminData AdminData { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "DataProcCmd")]
        public short DataProcessingCommand { get; set; }

        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "SCID")]
        public long SCId { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(typeof(WhenNotAd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public TerminalConfigData TerminalConfigData { get; set; }
    }
}
