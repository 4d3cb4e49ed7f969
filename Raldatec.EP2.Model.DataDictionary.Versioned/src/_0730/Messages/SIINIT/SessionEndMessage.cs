/*
 * Response-side wrapper, like the notification messages, holding a mandatory SessionEnd container
 * tagged ValidateEp2Container.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.SIINIT
{
	[Ep2ResponseMessage]
	public class SessionEndMessage : Message
	{
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		public SessionEnd SessionEnd { get; set; }
	}
}
