using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.MIREC
{
	/// <summary>
	/// ReconciliationAdviceFileResponseMessage
	/// </summary>
	[Ep2ResponseMessage()]
	[Ep2StreamItem]
	public class ReconciliationAdviceFileResponseMessage : Message
	{
		/// <summary>
		///  + Reconciliation Advice File Response
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[ValidateEp2Container]
		public ReconciliationAdviceFileResponse ReconciliationAdviceFileResponse { get; set; }
	}
}
