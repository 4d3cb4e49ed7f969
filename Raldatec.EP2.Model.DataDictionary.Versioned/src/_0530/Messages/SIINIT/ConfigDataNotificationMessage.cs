/*
 * Response wrapper holding one mandatory ConfigDataNotification under the message root.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.SIINIT
{
	using Common.Attributes;
	using Common.Enums;

	/// <summary>
	/// The response attribute carries no encoding or stream settings, unlike the request
	/// acknowledgements.
	/// </summary>
	[Ep2ResponseMessage]
	public class ConfigDataNotificationMessage : Message
	{
		/// <summary>
		/// Gets or sets cofigdatantf
		/// </summary>
		[ValidateEp2Container]
		[Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Mandatory)]
		public ConfigDataNotification ConfigDataNotification { get; set; }
	}

}
