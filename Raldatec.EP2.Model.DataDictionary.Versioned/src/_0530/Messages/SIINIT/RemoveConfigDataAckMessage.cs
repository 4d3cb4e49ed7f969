/*
 * Request wrapper that puts one mandatory RemoveConfigDataAck inside the message root.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.SIINIT
{
	using Common.Attributes;
	using Common.Enums;

	/// <summary>
	/// The encoding is declared as MAC, and request and response are not processed as streams; the
	/// body is flagged for nested container validation.
	/// </summary>
	[Ep2RequestMessage(EncodingInformation = Ep2EncodingInformation.Mac, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
	public class RemoveConfigDataAckMessage : Message
	{
		/// <summary>
		/// Gets or sets removeconfigdataack
		/// </summary>
		[ValidateEp2Container]
		[Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Mandatory)]
		public RemoveConfigDataAck RemoveConfigDataAck { get; set; }
	}
}
