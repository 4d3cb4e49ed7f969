/*
 * Declares the version 0531 error notification message, registered as a request with no-security
 * encoding and stream processing off, and also as a response.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages
{
    [Ep2RequestMessage(ProcessResponseAsStream = false,
                       ProcessRequestAsStream = false,
                       EncodingInformation = Ep2EncodingInformation.NoSecurity)]
    [Ep2ResponseMessage()]
    public class ErrorNotificationMessage : Message
    {
        /// <summary>
        /// The single ErrorNotification container must be present in either direction, with no
        /// permitted deviations.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
        public ErrorNotification ErrorNotification { get; set; }
        public ErrorNotificationMessage() { }
    }
}
