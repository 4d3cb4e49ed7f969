namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.COI
{
    using System.ComponentModel.DataAnnotations;
    using System.Xml;
    using Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

    /// <summary>
    /// [0531] Config Data Notification container <see cref="Ep2Container"/>.
    /// </summary>
    [Ep2XmlItem(Name = "cfgdatantf")]
    public class ConfigDataNotification : Ep2Container
    {
        /// <summary>
        /// Gets or sets the message number.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public short MessageNumber { get; set; }

        /// <summary>
        /// Gets or sets the acquirer id.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// Gets or sets the admin data.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(typeof(WhenNotTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public AdminData AdminData { get; set; }

        /// <summary>
        /// Gets or sets the data processing command.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DataProcCmd")]
        public short DataProcessingCommand { get; set; }

        /// <summary>
        /// Gets or sets the sales centre id.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SCID")]
        public long SCId { get; set; }

        /// <summary>
        /// Gets or sets the terminal configuration data.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(typeof(WhenNotAd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public TerminalConfigData TerminalConfigData { get; set; }

        /// <summary>
        /// [0531] When not TCD.
        /// </summary>
        public class WhenNotTcd : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// Decides whether AdminData is mandatory on a notification: it is required only when
            /// TerminalConfigData is absent, so at least one of the two blocks must be present.
            /// </summary>
            public bool DoesApply(Ep2Container instance)
            {
                // The condition can be evaluated against any container; for anything other than a
                // ConfigDataNotification it never applies.
                if (!(instance is ConfigDataNotification))
                {
                    return false;
                }

                // A null TerminalConfigData makes AdminData mandatory; when both are set, neither
                // condition applies.
                return ((ConfigDataNotification)instance).TerminalConfigData is null;
            }
        }

        /// <summary>
        /// [0531] When not AD.
        /// </summary>
        public class WhenNotAd : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// Mirror of WhenNotTcd: TerminalConfigData becomes mandatory only when AdminData is
            /// null.
            /// </summary>
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is ConfigDataNotification))
                {
                    return false;
                }

                // Together with WhenNotTcd this means a notification with both blocks null fails
                // both conditions.
                return ((ConfigDataNotification)instance).AdminData is null;
            }
        }
    }
}
