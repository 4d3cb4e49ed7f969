using System.Linq;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.FE
{
    /// <summary>
    /// The basic authorisation message
    /// </summary>
    [Ep2RequestMessage(
        FirstMessageOfSession = true
        , EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac
        , ProcessRequestAsStream = false
        , ProcessResponseAsStream = false
    )]
    public class AuthorisationRequestMessage : Message
    {
        /// <summary>
        /// AuthorisationRequest
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public AuthorisationRequest AuthorisationRequest { get; set; }
    }
}
