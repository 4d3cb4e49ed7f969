using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container;
using System.ComponentModel.DataAnnotations;
using System.Xml;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.MISUBM
{
	/// <summary>
	/// DataSubmissionFileNotification
	/// </summary>
	[Ep2XmlItem(Name = "dsfntf")]
	public class DataSubmissionFileNotification : Ep2Container
	{
		/// <summary>
		/// 9(10)[V9(10)] (Acquirer ID)
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Range(0, 99999999999d)]
		[Ep2XmlItem(Name = "AcqID")]
		public long AcquirerId { get; set; }

		/// <summary>
		/// 9(4) (Message Number)
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Range(0, 9999)]
		[Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
		public short MessageNumber { get; set; }

		/// <summary>
		/// 9(10)[V9(10)] (PMS ID)
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[Range(0, 99999999999d)]
		[Ep2XmlItem(Name = "PMSID")]
		public long? PmsId { get; set; }

		/// <summary>
		/// X{4}9{4}|&lt; spaces &gt; (Terminal ID)
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
		[Ep2XmlItem(Name = "TrmID")]
		public string TerminalId { get; set; }
		/// <summary>
		/// 1 * (DSF Detail)
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[ValidateEp2Container]
		public DSFDetail DSFDetail { get; set; }

		/// <summary>
		/// 9(8)
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
		[Range(0, 99999999)]
		[Ep2XmlItem(Name = "DSFSeqCnt")]
		public int? DSFSequenceCounter { get; set; }
	}
}
