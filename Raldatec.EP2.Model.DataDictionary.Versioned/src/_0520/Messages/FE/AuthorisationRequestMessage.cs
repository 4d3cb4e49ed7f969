/*
 * Declares the authorisation request as a Message that wraps one mandatory AuthorisationRequest,
 * which is tagged with ValidateEp2Container.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.FE {
	using System.ComponentModel.DataAnnotations;
	
	using Raldatec.EP2.Model.Common;
	using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
	using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

	/// <summary>
	/// The attribute marks this as the first message of a session, encoded with the MAC security
	/// extension, and processes neither the request nor the response as a stream.
	/// </summary>
	[Ep2RequestMessage(FirstMessageOfSession = true, EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
	public class AuthorisationRequestMessage : Message {
		
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		[ValidateEp2Container]
		public AuthorisationRequest AuthorisationRequest { get; set; }
	}
}
