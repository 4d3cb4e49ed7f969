/*
 * Request wrapper placing a mandatory ActivateConfigDataAck under the message element, marked Mac
 * encoding with ProcessRequestAsStream and ProcessResponseAsStream both false.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.SIINIT
{
	[Ep2RequestMessage(EncodingInformation = Ep2EncodingInformation.Mac, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
	public class ActivateConfigDataAckMessage : Message
	{
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		public ActivateConfigDataAck ActivateConfigDataAck { get; set; }
	}
}
