/*
 * Wraps an error notification in the common message envelope and marks it as both a request and a
 * response message. As a request it has no security encoding and is processed without streaming.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages
{
    [Ep2RequestMessage(EncodingInformation = Ep2EncodingInformation.NoSecurity, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
    [Ep2ResponseMessage]
    public class ErrorNotificationMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public ErrorNotification ErrorNotification { get; set; }
    }
}
