using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages
{
    /// <summary>
    /// XSD: ErrorNotification 
    /// </summary>
    [Ep2RequestMessage(EncodingInformation = Ep2EncodingInformation.NoSecurity, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
    [Ep2ResponseMessage]
    public class ErrorNotificationMessage : Message
    {
        /// <summary>
        /// The single payload, marked mandatory in any direction with no deviations.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public ErrorNotification ErrorNotification { get; set; }
    }
}
