/*
 * Declares the version 0630 message that carries a single error notification, and marks it as
 * usable both as a request and as a response.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages
{
    using Raldatec.EP2.Model.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

    /// <summary>
    /// Request handling uses no security encoding and no stream processing for either direction.
    /// The ErrorNotification property is mandatory in any direction and is validated as a
    /// container.
    /// </summary>
    [Ep2RequestMessage(EncodingInformation = Ep2EncodingInformation.NoSecurity, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
    [Ep2ResponseMessage]
    public class ErrorNotificationMessage : Message
    {
        /// <summary>
        /// Gets or sets the error notification.
        /// </summary>
        /// <value>
        /// The error notification.
        /// </value>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public ErrorNotification ErrorNotification { get; set; }
    }
}
