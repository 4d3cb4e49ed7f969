/*
 * Wraps the configuration-data notification in the message envelope as a response message only,
 * with its mandatory payload validated as a nested container.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.SIINIT
{
    [Ep2ResponseMessage]
    public class ConfigDataNotificationMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public ConfigDataNotification ConfigDataNotification { get; set; }
    }
}
