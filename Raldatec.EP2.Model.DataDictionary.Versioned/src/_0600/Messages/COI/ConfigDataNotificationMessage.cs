/*
 * Request message that must carry a ConfigDataNotification, flagged as the first message of a
 * session and encoded with the security extension MAC setting.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.COI
{
    [Ep2RequestMessage(FirstMessageOfSession = true, EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac)]
    public class ConfigDataNotificationMessage : Message
    {
        /// <summary>
        /// Checked recursively through ValidateEp2Container.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public ConfigDataNotification ConfigDataNotification { get; set; }
    }
}
