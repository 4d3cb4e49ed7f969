using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.FE
{
    /// <summary>
    /// Data type: AuthorisationRequestMessage Authority ID : Acquiring Sub-System The message
    /// is used for authorisation requests of card payment and cash withdrawal transactions
    /// initiated at an ATM or CAT device. The AuthorisationRequestMessage is sent from an
    /// Acquiring Sub-System as a formatted EP2 XML message to the Payment System which
    /// demands an AuthorisationResponseMessage to be returned. When an authorisation request is
    /// requesting a zero amount authorisation, the request transaction shall have Event type
    /// indicating ZeroAmountAuthorisationAdvice.
    /// A SecurityExtensionMAC is present in the AuthorisationRequestMessage
    /// </summary>
    [Ep2RequestMessage(FirstMessageOfSession = true,
        EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac,
        ProcessRequestAsStream = false,
        ProcessResponseAsStream = false)]
    public class AuthorisationRequestMessage : Message
    {
        /// <summary>
        /// Mandatory - Element class: Mandatory
        /// 
        /// Error conditions:
        /// 
        /// 5203 – If Authorisation Request message is invalid then return error condition 5203
        /// “Invalid Value”
        /// 
        /// 5211 – If KeyChange is set to COMPLETED and New PIN is within last 15 keys, then
        /// return error condition 5211 “New PIN Used Before”
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public AuthorisationRequest AuthorisationRequest { get; set; }
    }
}
