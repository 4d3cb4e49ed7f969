/*
 * Response wrapper holding one mandatory SessionEnd body under the message root.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.SIINIT
{
	using Common.Attributes;
	using Common.Enums;

	/// <summary>
	/// The SessionEnd body is marked for nested container validation.
	/// </summary>
	[Ep2ResponseMessage]
	public class SessionEndMessage : Message
	{
		/// <summary>
		/// Gets or sets sessionend
		/// </summary>
		[ValidateEp2Container]
		[Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Mandatory)]
		public SessionEnd SessionEnd { get; set; }
	}
}
