// ReSharper disable All
#pragma warning disable 108,1591,1701


namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.FE
{
	#pragma warning disable 1591
	
	
	/// <summary>
	/// Wraps one DeferredAuthorisationRequest as a request Message. Its Ep2RequestMessage attribute
	/// flags it as the first message of a session, processes neither the request nor the response
	/// as a stream, and names SecurityExtensionMac as its encoding information.
	/// </summary>
	[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2RequestMessage(FirstMessageOfSession = true, ProcessRequestAsStream = false, ProcessResponseAsStream = false, EncodingInformation = global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2EncodingInformation.SecurityExtensionMac)]
	public  class DeferredAuthorisationRequestMessage : Message
	{
		/// <summary>
		/// The only payload, Mandatory in any direction and marked ValidateEp2Container, as in
		/// AuthorisationResponseMessage.
		/// </summary>
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.ValidateEp2Container()]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Mandatory, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
        public DeferredAuthorisationRequest DeferredAuthorisationRequest { get; set; }
	}
}
