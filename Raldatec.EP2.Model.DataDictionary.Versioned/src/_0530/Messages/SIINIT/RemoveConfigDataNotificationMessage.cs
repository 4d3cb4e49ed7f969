/*
 * Response wrapper holding one mandatory RemoveConfigDataNotification under the message root.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.SIINIT
{
	using Common.Attributes;
	using Common.Enums;

	/// <summary>
	/// Like the other notification wrappers, this marks a response and sets no encoding or stream
	/// options.
	/// </summary>
	[Ep2ResponseMessage]
	public class RemoveConfigDataNotificationMessage : Message
	{
		/// <summary>
		/// Gets or sets removeconfigatantf
		/// </summary>
		[ValidateEp2Container]
		[Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Mandatory)]
		public RemoveConfigDataNotification RemoveConfigDataNotification { get; set; }
	}
}
