/*
 * Wraps a SessionStart as the mandatory body of a message tagged as the first of a session. It
 * uses SecurityExtensionMac encoding rather than the plain Mac used by the SICONFIG request
 * messages, and processes neither request nor response as a stream.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Messages.SIINIT
{
    [Ep2RequestMessage(FirstMessageOfSession = true,
         EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac,
         ProcessRequestAsStream = false,
         ProcessResponseAsStream = false)]
    public class SessionStartMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public SessionStart SessionStart { get; set; }
    }
}
