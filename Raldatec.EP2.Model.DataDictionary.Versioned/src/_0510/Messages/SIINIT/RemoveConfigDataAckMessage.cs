/*
 * Wraps the RemoveConfigDataAck container in a Message marked as a request with Mac encoding
 * information, with both request and response stream processing disabled. The container is
 * mandatory and flagged ValidateEp2Container.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.SIINIT
{
    [Ep2RequestMessage(ProcessResponseAsStream = false, ProcessRequestAsStream = false, EncodingInformation=Ep2EncodingInformation.Mac)]
    public class RemoveConfigDataAckMessage : Message
    {

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public RemoveConfigDataAck RemoveConfigDataAck { get; set; }

    }
}
