/*
 * Wraps one AuthorisationRequest container as a request message. The class attribute marks it as
 * the first message of a session with SecurityExtensionMac encoding, and neither the request nor
 * the response is handled as a stream.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.FE
{
    [Ep2RequestMessage(FirstMessageOfSession = true, EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
    public class AuthorisationRequestMessage : Message
    {
        #region Properties

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [ValidateEp2Container]
        public AuthorisationRequest AuthorisationRequest { get; set; }
        #endregion
    }
}
