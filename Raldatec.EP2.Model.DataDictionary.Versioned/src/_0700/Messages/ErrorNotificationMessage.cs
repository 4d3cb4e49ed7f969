using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages
{
    /// <summary>
    /// Error notifications carry no security encoding and are handled without streaming in both
    /// directions, so they can be sent while a session has not been set up.
    /// </summary>
    [Ep2RequestMessage(EncodingInformation = Ep2EncodingInformation.NoSecurity, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
    [Ep2ResponseMessage]
    public class ErrorNotificationMessage : Message
    {
        /// <summary>
        ///     Contains information about why the host is sending a premature error to the terminal.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        public ErrorNotification ErrorNotification { get; set; }
    }
}
