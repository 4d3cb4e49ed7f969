// ReSharper disable All
#pragma warning disable 108,1591


namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.FE
{
	#pragma warning disable 1591
	
	
	
	
	/// <summary>
	/// Wraps one AuthorisationResponse as a Message marked with Ep2ResponseMessage, so the payload
	/// container is reached through a single property.
	/// </summary>
	[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ResponseMessage()]
	public  class AuthorisationResponseMessage : Message
	{
		/// <summary>
		/// Mandatory, and marked ValidateEp2Container like the nested containers inside
		/// AuthorisationResponse.
		/// </summary>
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.ValidateEp2Container()]
		[global::Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCode(Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Ep2ConditionCode.Mandatory, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums.Direction.Any, Raldatec.EP2.Model.Common.Deviations.None)]
        public AuthorisationResponse AuthorisationResponse { get; set; }
	}
}
