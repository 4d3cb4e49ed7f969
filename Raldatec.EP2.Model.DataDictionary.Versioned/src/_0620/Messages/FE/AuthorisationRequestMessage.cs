using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.FE
{
	/// <summary>
	/// AuthorisationRequestMessage
	/// </summary>
	[Ep2RequestMessage(FirstMessageOfSession = true, EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac)]
	public class AuthorisationRequestMessage : Message
	{
		/// <summary>
		///  * Authorisation Request
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[ValidateEp2Container]
		public AuthorisationRequest AuthorisationRequest { get; set; }
	}
}
