using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container
{
    /// <summary>
    /// Container related to the reconciliation advice file header
    /// </summary>
    [Ep2StreamItem(TreatAsDom = true)]
    [Ep2XmlItem(Name = "RAFHead")]
    public class ReconciliationAdviceFileHeader : Ep2Container
    {
        /// <summary>
        /// TSC acquirer ID which is unique on international level. Assigned by interacceptor during EP2 link building
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqID")]
        [Range(0, 99999999999)]
        public long AcquirerId { get; set; }

        /// <summary>
        /// The list with all Containers reconciliation relevant Currency Data
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
        [Ep2XmlEp2ContainerListItem(Name = "SetCurrC", ListItemXmlName = "CurrData")]
        public List<CurrencyData> Currencies { get; set; }

        /// <summary>
        /// Unique merchant identification print on receipt
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MctID")]
        [RegularExpression(@"^[A-Z0-9]{1,8}[0-9]{7}$")]
        public string MerchantId { get; set; }

        /// <summary>
        /// Unique acceptance location ID (POS) inside an acceptor (MID)
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "PMSID")]
        [Range(0, 99999999999)]
        public long? PmsId { get; set; }

        /// <summary>
        /// End date of the reconciliation period in the format YYYYMMDD
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "PeEndDate")]
        [ValidateDateTimeOffset("yyyyMMdd")]
        public string PeriodEndDate { get; set; }

        /// <summary>
        /// Date of the Reconciliation Advice File in the format YYYYMMDD
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "RAFDate")]
        [ValidateDateTimeOffset("yyyyMMdd")]
        public string ReconciliationAdviceFileDate { get; set; }

        /// <summary>
        /// UTC time of the Reconciliation Advice File in the format hhmmss
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "RAFTime")]
        [RegularExpression(@"^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        public string ReconciliationAdviceFileTime { get; set; }
    }
}
