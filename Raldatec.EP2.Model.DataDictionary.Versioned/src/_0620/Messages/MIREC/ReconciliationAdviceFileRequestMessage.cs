using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.MIREC
{
	/// <summary>
	/// ReconciliationAdviceFileRequestMessage
	/// </summary>
	[Ep2RequestMessage(FirstMessageOfSession = true, EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac, ProcessResponseAsStream = true)]
	public class ReconciliationAdviceFileRequestMessage : Message
	{
		/// <summary>
		///  * Reconciliation Advice File Request
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[ValidateEp2Container]
		public RafRequest RafRequest { get; set; }
	}

}
