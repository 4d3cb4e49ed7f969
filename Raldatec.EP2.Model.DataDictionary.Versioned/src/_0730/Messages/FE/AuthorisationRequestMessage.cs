/*
 * Request message that opens an authorisation session, carrying a single mandatory
 * AuthorisationRequest container that is validated as part of the message.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

// ReSharper disable once CheckNamespace
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.FE
{
    /// <summary>
    /// Flags this as the first message of a session, encoded with a security extension MAC, with
    /// neither its request nor its response processed as a stream.
    /// </summary>
    [Ep2RequestMessage(FirstMessageOfSession = true, 
        EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac, 
        ProcessRequestAsStream = false, 
        ProcessResponseAsStream = false)]
    public class AuthorisationRequestMessage : Message
    {
        #region Validated Ep2 containers

        /// <summary>
        /// Authorisation request
        /// 
        /// Denotes the start of an Authorisation Request session
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public AuthorisationRequest AuthorisationRequest { get; set; }

        #endregion
    }
}
