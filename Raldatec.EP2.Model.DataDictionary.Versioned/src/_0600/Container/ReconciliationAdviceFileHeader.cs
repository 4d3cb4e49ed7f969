/*
 * Models the header of a reconciliation advice file, serialized as RAFHead and marked TreatAsDom
 * for stream handling. It names the acquirer, merchant and PMS and lists currency data. It gives
 * the period end date and the file date and time as strings checked by format attributes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container
{
	[Ep2XmlItem(Name = "RAFHead")]
	[Ep2StreamItem(TreatAsDom = true)]
	public class ReconciliationAdviceFileHeader : Ep2Container
	{
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
		[Ep2XmlItem(Name = "AcqID")]
		[Range(0d, 99999999999d)]
		public Int64 AcquirerId { get; set; }

		/// <summary>
		/// TagMandatory rather than Mandatory; the list is written as a SetCurrC element wrapping
		/// one CurrData element per entry.
		/// </summary>
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Model.Common.Deviations.None)]
		[Ep2XmlEp2ContainerListItem(Name = "SetCurrC", ListItemXmlName = "CurrData")]
		public List<CurrencyData> Currencies { get; set; }

		/// <summary>
		/// Needs 1 to 8 uppercase letters or digits followed by exactly 7 digits, so values run 8
		/// to 15 characters, e.g. AB1234567.
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
		[Ep2XmlItem(Name = "MctID")]
		[RegularExpression("^[A-Z0-9]{1,8}[0-9]{7}$")]
		public String MerchantId { get; set; }

		/// <summary>
		/// Marked mandatory yet nullable, unlike AcquirerId; a Range check passes a null value, so
		/// only a present value is bounded.
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
		[Ep2XmlItem(Name = "PMSID")]
		[Range(0d, 99999999999d)]
		public Int64? PmsId { get; set; }

		[ValidateDateTimeOffset("yyyyMMdd")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
		[Ep2XmlItem(Name = "PeEndDate")]
		public String PeriodEndDate { get; set; }

		[ValidateDateTimeOffset("yyyyMMdd")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
		[Ep2XmlItem(Name = "RAFDate")]
		public String ReconciliationAdviceFileDate { get; set; }

		/// <summary>
		/// HHmmss with hours 00 to 23, e.g. 235959; the trailing ? in the pattern also lets an
		/// empty string match.
		/// </summary>
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
		[Ep2XmlItem(Name = "RAFTime")]
		[RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
		public String ReconciliationAdviceFileTime { get; set; }
	}
}
