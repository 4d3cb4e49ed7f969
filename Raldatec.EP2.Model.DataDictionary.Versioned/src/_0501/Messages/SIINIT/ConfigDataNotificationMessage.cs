/*
 * Wraps the configuration data notification as a response message; its single container is
 * mandatory and validated.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.SIINIT
{
    using Common.Attributes;
    using Common.Enums;

    [Ep2ResponseMessage]
    public class ConfigDataNotificationMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public ConfigDataNotification ConfigDataNotification { get; set; }
    }
}
