/*
 * Declares the authorisation request message, which carries one mandatory AuthorisationRequest
 * container as its only payload.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.FE
{
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
    using Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container;
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// Marks this message as opening a session, with neither the request nor the response handled
    /// as a stream, and uses the security extension MAC encoding.
    /// </summary>
    [Ep2RequestMessage(FirstMessageOfSession = true, ProcessRequestAsStream = false, ProcessResponseAsStream = false, EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac)]
    public class AuthorisationRequestMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public AuthorisationRequest AuthorisationRequest { get; set; }
    }
}
