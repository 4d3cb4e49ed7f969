using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container;
using System.ComponentModel.DataAnnotations;
using System.Xml;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.MIREC
{
	/// <summary>
	/// ReconciliationAdviceFileResponse
	/// </summary>
	[Ep2XmlItem(Name = "rafrsp")]
	public class ReconciliationAdviceFileResponse : Ep2Container
	{
		/// <summary>
		/// 9(4) (Message Number)
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Range(0, 9999)]
		[Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
		public short MessageNumber { get; set; }

		/// <summary>
		///  1 * (Reconciliation Advice File Header)
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[ValidateEp2Container]
		public ReconciliationAdviceFileHeader ReconciliationAdviceFileHeader { get; set; }

		/// <summary>
		///  1 * (Reconciliation Advice File Detail)
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[ValidateEp2Container]
		public ReconciliationAdviceFileDetail ReconciliationAdviceFileDetail { get; set; }

	}
}
