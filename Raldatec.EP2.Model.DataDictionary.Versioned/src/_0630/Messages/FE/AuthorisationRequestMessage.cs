/*
 * Declares the authorisation request message, a Message whose single mandatory member is an
 * AuthorisationRequest container; it is marked as the first message of a session, encoded with the
 * security extension MAC, and not processed as a stream for either the request or the response.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages.FE
{
    [Ep2RequestMessage(FirstMessageOfSession = true, EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac,
        ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
    public class AuthorisationRequestMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        public AuthorisationRequest AuthorisationRequest { get; set; }
    }
}
