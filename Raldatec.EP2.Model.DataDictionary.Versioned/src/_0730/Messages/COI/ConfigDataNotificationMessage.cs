/*
 * Declares the first request of a config data session, sent with a MAC security extension.
 * ConfigDataNotificationMessage wraps one cfgdatantf container. Besides acquirer, SCID and a 0–99
 * processing command, the container holds AdminData and TerminalConfigData. The Mandatory code on
 * each of these two is tied to a nested IWhen check on the other, so an instance carrying neither
 * has both conditions apply.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container;
using AdminData = Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container.AdminData;
using TerminalConfigData = Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container.TerminalConfigData;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.COI
{
    [Ep2RequestMessage(FirstMessageOfSession = true, ProcessRequestAsStream = false, ProcessResponseAsStream = false, EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac)]
    public class ConfigDataNotificationMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public ConfigDataNotification ConfigDataNotification { get; set; }
    }

    [Ep2XmlItem(Name = "cfgdatantf")]
    public class ConfigDataNotification : Ep2Container
    {
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
        public Int16 MessageNumber { get; set; }

        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqID")]
        public Int64 AcquirerId { get; set; }

        /// <summary>
        /// WhenNotTcd applies only while TerminalConfigData is null, so supplying terminal config
        /// data lifts this Mandatory code. The alias in the using list picks the _0730 Container
        /// type.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(typeof(WhenNotTcd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public AdminData AdminData { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DataProcCmd")]
        public Int16 DataProcessingCommand { get; set; }

        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "SCID")]
        public Int64 SCId { get; set; }

        /// <summary>
        /// This mirrors AdminData: with AdminData set, WhenNotAd returns false. With both set,
        /// neither condition applies, and both still carry ValidateEp2Container.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(typeof(WhenNotAd), Ep2ConditionCode.Mandatory, Direction.Any)]
        public TerminalConfigData TerminalConfigData { get; set; }

        public class WhenNotTcd :
            Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// The type test makes the check return false for any container other than
            /// ConfigDataNotification, so the cast after &amp;&amp; cannot throw.
            /// </summary>
            public bool DoesApply(Ep2Container instance)
            {
                return instance is ConfigDataNotification && ((ConfigDataNotification)instance).TerminalConfigData == null;
            }
        }

        public class WhenNotAd :
            Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                return instance is ConfigDataNotification && ((ConfigDataNotification)instance).AdminData == null;
            }
        }
    }
}
