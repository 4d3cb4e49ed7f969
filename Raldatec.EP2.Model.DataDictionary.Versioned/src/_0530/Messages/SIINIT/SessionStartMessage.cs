/*
 * Wraps one SessionStart as the mandatory, container-validated message body. Unlike the SICONFIG
 * request messages, its class attribute flags it as the first message of a session and selects
 * SecurityExtensionMac encoding information, with stream processing off.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.SIINIT
{
	[Ep2RequestMessage(FirstMessageOfSession = true, EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
	public class SessionStartMessage : Message
	{
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
		public SessionStart SessionStart { get; set; }
	}
}
