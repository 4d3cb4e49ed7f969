using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container
{
	/// <summary>
	/// Reconciliation Advice File Header
	/// </summary>
	[Ep2XmlItem(Name = "RAFHead")]
	[Ep2StreamItem(TreatAsDom = true)]
	public class ReconciliationAdviceFileHeader : Ep2Container
	{
		/// <summary>
		/// Acquirer Identifier
		/// </summary>
		[Range(0d, 9.9999999999e10)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "AcqID")]
		public long AcquirerId { get; set; }

		/// <summary>
		/// Set Currency
		/// </summary>
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.TagMandatory)]
		[Ep2XmlEp2ContainerListItem(Name = "SetCurrC", ListItemXmlName = "CurrData")]
		public List<CurrencyData> Currencies { get; set; }

		/// <summary>
		/// Merchant Identifier
		/// </summary>
		[RegularExpression("^[A-Z0-9]{1,8}[0-9]{7}$")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "MctID")]
		public string MerchantId { get; set; }

		/// <summary>
		/// PMS Identifier
		/// </summary>
		[Range(0d, 9.9999999999e10)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "PMSID")]
		public long? PmsId { get; set; }

		/// <summary>
		/// Reconciliation Period End Date
		/// </summary>
		[ValidateDateTimeOffset("yyyyMMdd")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "PeEndDate")]
		public string PeriodEndDate { get; set; }

		/// <summary>
		/// Reconciliation Advice File Date
		/// </summary>
		[ValidateDateTimeOffset("yyyyMMdd")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "RAFDate")]
		public string ReconciliationAdviceFileDate { get; set; }

		/// <summary>
		/// Reconciliation File Time
		/// </summary>
		[RegularExpression(@"^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
		[Ep2XmlItem(Name = "RAFTime")]
		public string ReconciliationAdviceFileTime { get; set; }
	}
}
