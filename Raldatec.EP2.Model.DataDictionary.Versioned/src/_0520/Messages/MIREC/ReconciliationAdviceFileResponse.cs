/*
 * Defines the reconciliation advice file response as an XML element named "rafrsp". It holds an
 * optional message-number attribute and two mandatory child containers, a header and a detail,
 * each tagged with ValidateEp2Container.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.MIREC {
	using System.ComponentModel.DataAnnotations;
	using System.Xml;
	
	using Raldatec.EP2.Model.Common;
	using Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container;
	using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
	using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
	using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

	[Ep2XmlItem(Name = "rafrsp")]
	public class ReconciliationAdviceFileResponse : Ep2Container {

		/// <summary>
		/// The message number is written as an XML attribute with an empty namespace and no prefix.
		/// Range limits it to 0–9999, at most four decimal digits, which fits well inside a short.
		/// </summary>
		[Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
		[Range(0, 9999)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		public short MessageNumber { get; set; }
		
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		public ReconciliationAdviceFileHeader ReconciliationAdviceFileHeader { get; set; }
		
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		public ReconciliationAdviceFileDetail ReconciliationAdviceFileDetail { get; set; }
	}
}
