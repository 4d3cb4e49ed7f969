/*
 * Response message carrying one mandatory ResetTerminalNotification container. Unlike the request
 * messages, it sets no session, encoding or stream flags.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.SICONFIG
{
    [Ep2ResponseMessage]
    public class ResetTerminalNotificationMessage : Message
    {
        #region Properties enumerated in messages.xsd

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [ValidateEp2Container]
        public ResetTerminalNotification ResetTerminalNotification { get; set; }

        #endregion
    }
}
