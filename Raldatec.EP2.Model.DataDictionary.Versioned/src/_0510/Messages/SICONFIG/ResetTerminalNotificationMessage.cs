/*
 * Wraps one mandatory ResetTerminalNotification container in a message flagged Ep2ResponseMessage
 * and marked ValidateEp2Container.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.SICONFIG
{
    [Ep2ResponseMessage]
    public class ResetTerminalNotificationMessage : Message
    {
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [ValidateEp2Container]
        public ResetTerminalNotification ResetTerminalNotification { get; set; }
    }
}
