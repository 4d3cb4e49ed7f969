/*
 * Envelope carrying exactly one mandatory ResetTerminalAck container, validated as a nested
 * container.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.SICONFIG
{
    using Raldatec.EP2.Model.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

    /// <summary>
    /// Marked as a Mac-encoded request with stream processing off in both directions, the same as
    /// RemoveConfigDataAckMessage. ResetTerminalNotificationMessage, by contrast, is tagged as a
    /// response.
    /// </summary>
    [Ep2RequestMessage(EncodingInformation = Ep2EncodingInformation.Mac, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
    public class ResetTerminalAckMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public ResetTerminalAck ResetTerminalAck { get; set; }
    }
}
