/*
 * Defines the cfgdatantf body, which carries administration data, terminal configuration data or
 * both, along with acquirer and SC identifiers and a processing command. Each of the two nested
 * IWhen classes tests whether one of the two containers is null. The condition attribute on the
 * other container uses that class, so each container is mandatory while the other is null. With
 * both null, both conditions apply; with either one set, the other is no longer required.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Xml;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages.COI
{
    [Ep2XmlItem(Name = "cfgdatantf")]
    public class ConfigDataNotification : Ep2Container
    {
        #region When's

        public class WhenNotTcd : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// Returns false for anything that is not a ConfigDataNotification, so the condition
            /// never applies to other containers.
            /// </summary>
            public bool DoesApply(Ep2Container instance)
            {
                var notification = instance as ConfigDataNotification;
                if (notification == null)
                {
                    return false;
                }
                return notification.TerminalConfigData == null;
            }
        }

        public class WhenNotAd : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                var notification = instance as ConfigDataNotification;
                if (notification == null)
                {
                    return false;
                }
                return notification.AdminData == null;
            }
        }

        #endregion

        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        [Range(0, 9.9999999999E+10)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// Mandatory only while TerminalConfigData is null; its nested fields are checked through
        /// ValidateEp2Container.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(typeof(WhenNotTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public AdminData AdminData { get; set; }

        /// <summary>
        /// DataProcCmd accepts 0 to 99, that is, two digits.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "DataProcCmd")]
        public short DataProcessingCommand { get; set; }

        [Range(0, 9.9999999999E+10)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "SCID")]
        public long SCId { get; set; }

        /// <summary>
        /// Mirrors AdminData: mandatory only while AdminData is null.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(typeof(WhenNotAd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public TerminalConfigData TerminalConfigData { get; set; }
    }
}
