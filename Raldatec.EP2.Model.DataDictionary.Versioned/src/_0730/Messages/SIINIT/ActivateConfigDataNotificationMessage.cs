/*
 * Wrapper marked Ep2ResponseMessage that places a mandatory ActivateConfigDataNotification, tagged
 * ValidateEp2Container, under the message element and its specversion.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.SIINIT
{
	[Ep2ResponseMessage]
	public class ActivateConfigDataNotificationMessage : Message
	{
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		public ActivateConfigDataNotification ActivateConfigDataNotification { get; set; }
	}
}
