using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container
{
    /// <summary>
    /// Container for a batch settlement Reconciliation Advice File Request. 
    /// All transaction container which are part of this batch are currently persisted 
    /// in the dataset. After a batch has ended, the best practice is to validate all 
    /// the settlement request to spot any errors before sending a batch settlement 
    /// Reconciliation Advice File Request. 
	/// </summary>
	[Ep2XmlItem(Name = "RAFHead")]
	[Ep2StreamItem(TreatAsDom = true)]
	public class ReconciliationAdviceFileHeader : Ep2Container
	{
        /// <summary>
        /// Acquirer number for which a batch settlement should be performed.
		/// value is allowed between 0 and 99999999999
		/// </summary>
		[Range(0, 99999999999)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "AcqID")]
		public long AcquirerId { get; set; }

		/// <summary>
		/// Container for batch request with all the batch currency specific settlement details.
		/// </summary>
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviations.None)]
		[Ep2XmlEp2ContainerListItem(Name = "SetCurrC", ListItemXmlName = "CurrData")]
		public List<CurrencyData> Currencies { get; set; }

		/// <summary>
        /// Merchant number for which a batch settlement should be performed.
		/// </summary>
		[RegularExpression(@"^[A-Z0-9]{1,8}[0-9]{7}$")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "MctID")]
		public string MerchantId { get; set; }

        /// <summary>
        /// Reference Number send by the EP2 Payment Gateway for debugging purposes
		/// </summary>
		[Range(0, 99999999999)]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "PMSID")]
		public long? PmsId { get; set; }

		/// <summary>
		/// Reconciliation Advice file Period End Date which is used as the calendar date of 
		/// the batch settlement.
		/// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "PeEndDate")]
		public string PeriodEndDate { get; set; }

		/// <summary>
		/// Reconciliation Advice File Date send by the EP2 Payment Gateway for debugging purposes.
		/// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "RAFDate")]
		public string ReconciliationAdviceFileDate { get; set; }

		/// <summary>
        /// Reconciliation Advice File Time send by the EP2 Payment Gateway for debugging purposes.
		/// </summary>
		[RegularExpression(@"^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
		[Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "RAFTime")]
		public string ReconciliationAdviceFileTime { get; set; }
	}
}
