using System;
using System.Linq;
using System.Xml;

using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned._0710;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.COI
{
    /// <summary>
    /// Serialised as "cfgdatantf". AdminData and TerminalConfigData make each other conditional: at
    /// least one of them must be present, and both may be present.
    /// </summary>
    [Ep2XmlItem(Name = "cfgdatantf")]
    public class ConfigDataNotification : Ep2Container
    {
        /// <summary>
        /// A sequential non-negative integer value, which is used to identify a message instance
        /// within a session.
        /// Message numbers shall be assigned starting at a predefined value for each session and
        /// shall be incremented by 1 for every consecutive new message.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public Int16 MessageNumber { get; set; }

        /// <summary>
        /// The acquirer identifier.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
        [Ep2XmlItem(Name = "AcqID")]
        public Int64 AcquirerId { get; set; }

        /// <summary>
        /// Administrative Data
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(typeof(WhenNotTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public AdminData AdminData { get; set; }
        /// <summary>
        /// AdminData is mandatory only when TerminalConfigData is null. A container of another type
        /// never triggers the rule.
        /// </summary>
        public class WhenNotTcd : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is ConfigDataNotification))
                {
                    return false;
                }
                return ((ConfigDataNotification)instance).TerminalConfigData == null;
            }
        }
        /// <summary>
        /// TerminalConfigData is mandatory only when AdminData is null. If both are null, both
        /// rules apply, and validation requires each of them.
        /// </summary>
        public class WhenNotAd : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is ConfigDataNotification))
                {
                    return false;
                }
                return ((ConfigDataNotification)instance).AdminData == null;
            }
        }

        /// <summary>
        /// Code indicating what should be done with the transmitted data.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
        [Ep2XmlItem(Name = "DataProcCmd")]
        public Int16 DataProcessingCommand { get; set; }

        /// <summary>
        /// The security controller identifier.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
        [Ep2XmlItem(Name = "SCID")]
        public Int64 SCId { get; set; }

        /// <summary>
        /// Terminal Configuration Data
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(typeof(WhenNotAd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public TerminalConfigData TerminalConfigData { get; set; }
    }
}
