/*
 * Wraps one ActivateConfigDataAck as the message body, marked mandatory and for container
 * validation. The class attribute selects Mac encoding information and turns off stream processing
 * for both request and response.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;


namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.SICONFIG
{
	[Ep2RequestMessage(EncodingInformation = Ep2EncodingInformation.Mac, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
	public class ActivateConfigDataAckMessage : Message
	{
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
		public ActivateConfigDataAck ActivateConfigDataAck { get; set; }
	}
}
