/*
 * Declares the 0501 error notification message, tagged as both a request and a response message,
 * with requests handled without streaming and without security encoding, and carrying one
 * mandatory, validated ErrorNotification container.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages
{
    [Ep2RequestMessage(ProcessRequestAsStream = false, ProcessResponseAsStream = false, EncodingInformation = Ep2EncodingInformation.NoSecurity)]
    [Ep2ResponseMessage]
    public class ErrorNotificationMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public ErrorNotification ErrorNotification { get; set; }
    }
}
