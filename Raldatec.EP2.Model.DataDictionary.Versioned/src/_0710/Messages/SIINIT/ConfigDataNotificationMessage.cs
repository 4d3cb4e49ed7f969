/*
 * Wraps a ConfigDataNotification in the message element as a response message. Its single payload
 * is mandatory, while the blocks inside the payload are optional.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

// ReSharper disable InconsistentNaming
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.SIINIT
{
    [Ep2ResponseMessage]
    public class ConfigDataNotificationMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public ConfigDataNotification ConfigDataNotification { get; set; }
    }
}
