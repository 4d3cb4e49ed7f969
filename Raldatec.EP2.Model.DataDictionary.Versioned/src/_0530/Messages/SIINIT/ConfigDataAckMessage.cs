/*
 * Request wrapper that carries one mandatory ConfigDataAck inside the message root.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.SIINIT
{
	using Common.Attributes;
	using Common.Enums;

	/// <summary>
	/// The MAC encoding is declared, and both request and response are handled without streaming;
	/// the body is marked for nested validation.
	/// </summary>
	[Ep2RequestMessage(EncodingInformation = Ep2EncodingInformation.Mac, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
	public class ConfigDataAckMessage : Message
	{
		/// <summary>
		/// Gets or sets cfgdataack
		/// </summary>
		[ValidateEp2Container]
		[Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Mandatory)]
		public ConfigDataAck ConfigDataAck { get; set; }
	}
}
