using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.SIINIT
{
	/// <summary>
	/// Request wrapper placing a mandatory RemoveConfigDataAck under the message element, marked
	/// Mac encoding with both stream-processing flags false.
	/// </summary>
	[Ep2RequestMessage(EncodingInformation = Ep2EncodingInformation.Mac, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
	public class RemoveConfigDataAckMessage : Message
	{
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		public RemoveConfigDataAck RemoveConfigDataAck { get; set; }
	}
}
