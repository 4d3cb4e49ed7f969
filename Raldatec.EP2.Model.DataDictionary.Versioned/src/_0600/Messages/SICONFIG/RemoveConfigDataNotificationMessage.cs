/*
 * Wraps one RemoveConfigDataNotification as a response message. By content it mirrors
 * RemoveConfigDataAckMessage, which is the request carrying the acknowledgement.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.SICONFIG
{
    [Ep2ResponseMessage]
    public class RemoveConfigDataNotificationMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public RemoveConfigDataNotification RemoveConfigDataNotification { get; set; }
    }
}
