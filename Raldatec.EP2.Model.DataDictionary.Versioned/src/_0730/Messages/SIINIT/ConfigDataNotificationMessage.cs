using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.SIINIT
{
	/// <summary>
	/// Response-side wrapper placing a mandatory ConfigDataNotification, tagged
	/// ValidateEp2Container, under the message element.
	/// </summary>
	[Ep2ResponseMessage]
	public class ConfigDataNotificationMessage : Message
	{
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		public ConfigDataNotification ConfigDataNotification { get; set; }
	}
}
