/*
 * Defines the authorisation request message, whose only payload is an AuthorisationRequest
 * container; the class attribute sets SecurityExtensionMac encoding, marks it as the first message
 * of a session, and turns off stream processing for both request and response.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Messages.FE
{
    [Ep2RequestMessage(EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac,
        FirstMessageOfSession = true, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
    public class AuthorisationRequestMessage : Message
    {
        /// <summary>
        /// Mandatory, and marked with ValidateEp2Container so the nested container is validated as
        /// well.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public AuthorisationRequest AuthorisationRequest { get; set; }
    }
}
