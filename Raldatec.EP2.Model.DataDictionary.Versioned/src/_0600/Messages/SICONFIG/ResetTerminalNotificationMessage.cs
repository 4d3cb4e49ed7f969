/*
 * Wraps one ResetTerminalNotification as a response message, which mirrors ResetTerminalAckMessage
 * on the request side.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.SICONFIG
{
    [Ep2ResponseMessage]
    public class ResetTerminalNotificationMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public ResetTerminalNotification ResetTerminalNotification { get; set; }
    }
}
