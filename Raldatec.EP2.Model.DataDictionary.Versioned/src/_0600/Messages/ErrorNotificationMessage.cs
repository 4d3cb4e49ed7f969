using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages
{
	[Ep2RequestMessage(EncodingInformation = Ep2EncodingInformation.NoSecurity, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
	[Ep2ResponseMessage]
	public class ErrorNotificationMessage : Message
	{
		/// <summary>
		/// Must be present in either direction, and its nested content is validated as a container.
		/// </summary>
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		public ErrorNotification ErrorNotification { get; set; }
	}
}
