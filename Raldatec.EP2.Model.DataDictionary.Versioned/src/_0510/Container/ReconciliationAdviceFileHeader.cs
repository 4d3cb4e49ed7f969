using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container
{
    /// <summary>
    /// Holds reconciliation advice file header.
    /// </summary>
    [Ep2XmlItem(Name = "RAFHead")]
    [Ep2StreamItem(TreatAsDom = true)]
    public class ReconciliationAdviceFileHeader : Ep2Container

    {
        /// <summary>
        /// Acquirer identification.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0d, 99999999999d)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// List of currency symbols and exponents.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
        [Ep2XmlEp2ContainerListItem(Name = "SetCurrC", ListItemXmlName = "CurrData")]
        public List<CurrencyData> Currencies { get; set; }

        /// <summary>
        /// Merchant identification.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [RegularExpression("^[A-Z0-9]{1,8}[0-9]{7}$")]
        [Ep2XmlItem(Name = "MctID")]
        public string MerchantId { get; set; }

        /// <summary>
        /// Point of sale management system identification.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0d, 99999999999d)]
        [Ep2XmlItem(Name = "PMSID")]
        public long? PmsId { get; set; }

        /// <summary>
        /// Period end date.
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "PeEndDate")]
        public string PeriodEndDate { get; set; }

        /// <summary>
        /// Reconciliation advice file date.
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "RAFDate")]
        public string ReconciliationAdviceFileDate { get; set; }

        /// <summary>
        /// Reconciliation advise file time.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2XmlItem(Name = "RAFTime")]
        public string ReconciliationAdviceFileTime { get; set; }
    }
}
