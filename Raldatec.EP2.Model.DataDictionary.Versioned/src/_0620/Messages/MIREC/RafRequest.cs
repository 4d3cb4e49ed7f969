using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using System.Xml;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.MIREC
{
	/// <summary>
	/// RafRequest
	/// </summary>
	[Ep2XmlItem(Name = "rafreq")]
	public class RafRequest : Ep2Container
	{
		/// <summary>
		/// 9(4) (Message Number)
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Range(0, 9999)]
		[Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
		public short MessageNumber { get; set; }

		/// <summary>
		/// 9(10)[V9(10)] (Acquirer ID)
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Range(0, 99999999999d)]
		[Ep2XmlItem(Name = "AcqID")]
		public long AcquirerId { get; set; }

		/// <summary>
		/// X{1,8}9{7} (Merchant ID)
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[RegularExpression(@"^[A-Z0-9]{1,8}[0-9]{7}$")]
		[Ep2XmlItem(Name = "MctID")]
		public string MerchantId { get; set; }

		/// <summary>
		/// yyyyMMdd (PeriodEndDate)
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[ValidateDateTimeOffset("yyyyMMdd")]
		[Ep2XmlItem(Name = "PeEndDate")]
		public string PeriodEndDate { get; set; }

		/// <summary>
		/// 9(10)[V9(10)] (PMS ID)
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Range(0, 99999999999d)]
		[Ep2XmlItem(Name = "PMSID")]
		public long? PmsId { get; set; }
	}
}
