/*
 * Declares the 0620 wire message that carries one ErrorNotification container, with attributes
 * telling the serialization layer how to process it.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages
{
    [Ep2RequestMessage(ProcessRequestAsStream = false, ProcessResponseAsStream = false, EncodingInformation = Ep2EncodingInformation.NoSecurity)]
    [Ep2ResponseMessage]
    public class ErrorNotificationMessage : Message
    {
        /// <summary>
        /// Marked mandatory for any direction with no deviations, and flagged for container
        /// validation.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public ErrorNotification ErrorNotification { get; set; }
    }
}
