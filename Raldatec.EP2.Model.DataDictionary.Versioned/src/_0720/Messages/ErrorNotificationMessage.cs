using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages
{
    /// <summary>
    /// This message is sent without security encoding and is handled as a whole document rather
    /// than as a stream, both for requests and for responses.
    /// </summary>
    [Ep2RequestMessage(ProcessRequestAsStream = false, ProcessResponseAsStream = false, EncodingInformation = Ep2EncodingInformation.NoSecurity)]
    [Ep2ResponseMessage]
    public class ErrorNotificationMessage : Message
    {
        /// <summary>
        /// The error payload is mandatory in either direction, with no deviations allowed.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public ErrorNotification ErrorNotification { get; set; }
    }
}
