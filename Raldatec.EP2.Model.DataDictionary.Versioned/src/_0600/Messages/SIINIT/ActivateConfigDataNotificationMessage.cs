/*
 * Wraps one mandatory ActivateConfigDataNotification container in a Message. The class is marked
 * as a response message and, unlike the ack wrappers, sets no encoding information.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.SIINIT
{
    [Ep2ResponseMessage]
    public class ActivateConfigDataNotificationMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(conditionCode: Ep2ConditionCode.Mandatory,
                          deviation: Model.Common.Deviations.None)]
        public ActivateConfigDataNotification ActivateConfigDataNotification { get; set; }
    }
}
