/*
 * Request message wrapping one mandatory ReversalNotification container; its attribute marks it
 * first of a session, with SecurityExtensionMac encoding and no stream processing.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.FE
{
    [Ep2RequestMessage(FirstMessageOfSession = true, EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
    public class ReversalNotificationMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public ReversalNotification ReversalNotification { get; set; }
    }
}
