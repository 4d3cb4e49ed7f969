/*
 * Request wrapper that places one mandatory ActivateConfigDataAck inside the message root.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.SIINIT
{
	using Common.Attributes;
	using Common.Enums;

	/// <summary>
	/// The encoding is marked as MAC, and neither request nor response is processed as a stream;
	/// the nested body is flagged for container validation.
	/// </summary>
	[Ep2RequestMessage(EncodingInformation = Ep2EncodingInformation.Mac, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
	public class ActivateConfigDataAckMessage : Message
	{
		/// <summary>
		/// Gets or sets activateconfigdataack
		/// </summary>
		[ValidateEp2Container]
		[Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Mandatory)]
		public ActivateConfigDataAck ActivateConfigDataAck { get; set; }
	}
}
