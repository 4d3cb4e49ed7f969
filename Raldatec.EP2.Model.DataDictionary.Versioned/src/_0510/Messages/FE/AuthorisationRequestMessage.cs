/*
 * Declares the FE authorisation request message: a Message whose only payload is a mandatory
 * AuthorisationRequest container, marked as a session's first message with MAC security encoding
 * and no stream processing either way.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.FE
{
    [Ep2RequestMessage(FirstMessageOfSession = true, EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
    public class AuthorisationRequestMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, direction: Direction.Any)]
        public AuthorisationRequest AuthorisationRequest { get; set; }
    }
}
