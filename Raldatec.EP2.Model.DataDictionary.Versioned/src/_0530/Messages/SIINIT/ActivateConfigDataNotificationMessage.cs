/*
 * Response wrapper holding one mandatory ActivateConfigDataNotification under the message root.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.SIINIT
{
	using Common.Attributes;
	using Common.Enums;

	/// <summary>
	/// Unlike the acknowledgement request classes, this attribute sets no encoding or stream
	/// options.
	/// </summary>
	[Ep2ResponseMessage]
	public class ActivateConfigDataNotificationMessage : Message
	{
		/// <summary>
		/// Gets or sets activateconfigdatantf
		/// </summary>
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		public ActivateConfigDataNotification ActivateConfigDataNotification { get; set; }
	}

}
