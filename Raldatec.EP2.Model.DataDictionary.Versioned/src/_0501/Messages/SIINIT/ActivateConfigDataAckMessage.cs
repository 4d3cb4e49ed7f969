/*
 * Wraps the activation acknowledgement as a request message with Mac encoding information and no
 * stream processing of request or response; the nested container is mandatory and validated
 * itself.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.SIINIT
{
    using Common.Attributes;
    using Common.Enums;

    [Ep2RequestMessage(EncodingInformation = Ep2EncodingInformation.Mac, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
    public class ActivateConfigDataAckMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public ActivateConfigDataAck ActivateConfigDataAck { get; set; }
    }
}
