/*
 * Wraps ConfigDataRequest as the request body. Like the notification request, it is marked as the
 * first message of a session, uses the MAC security extension and is not stream-processed for
 * request or response.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages.COI
{
    [Ep2RequestMessage(FirstMessageOfSession = true, 
        EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac,
        ProcessRequestAsStream = false,
        ProcessResponseAsStream = false)]
    public class ConfigDataRequestMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public ConfigDataRequest ConfigDataRequest { get; set; }
    }
}
