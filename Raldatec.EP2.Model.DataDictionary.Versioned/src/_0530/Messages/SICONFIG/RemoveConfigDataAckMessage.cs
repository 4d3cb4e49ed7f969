/*
 * Envelope carrying exactly one mandatory RemoveConfigDataAck container.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.SICONFIG
{
    using Raldatec.EP2.Model.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

    /// <summary>
    /// Tagged as a Mac-encoded request with both stream-processing flags set to false, while
    /// RemoveConfigDataNotificationMessage is tagged as a response.
    /// </summary>
    [Ep2RequestMessage(EncodingInformation = Ep2EncodingInformation.Mac, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
    public class RemoveConfigDataAckMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public RemoveConfigDataAck RemoveConfigDataAck { get; set; }
    }
}
