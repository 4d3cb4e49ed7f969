/*
 * Wraps one SessionStart as the mandatory, container-validated body of the request marked
 * FirstMessageOfSession, which uses SecurityExtensionMac encoding instead of the Mac encoding of
 * the SICONFIG ack messages; stream processing is off for both request and response.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;
using Ep2ConditationCode = Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCodeAttribute;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.SIINIT
{
    [Ep2RequestMessage(FirstMessageOfSession = true, EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
    public class SessionStartMessage : Message
    {
        [ValidateEp2Container, Ep2ConditationCode(Common.Enums.Ep2ConditionCode.Mandatory,Common.Enums.Direction.Any,Model.Common.Deviations.None)]
        public SessionStart SessionStart { get; set; }
    }
}
