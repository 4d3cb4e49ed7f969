namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

    /// <summary>
    /// Reconciliation advice file header, containing routing data identifying the acquirer, merchant and POS.
    /// </summary>
    [Ep2XmlItem(Name = "RAFHead"), Ep2StreamItem(TreatAsDom = true)]
    public class ReconciliationAdviceFileHeader : Ep2Container
    {
        /// <summary>
        /// The acquirer's identity.
        /// </summary>
        [Ep2XmlItem(Name = "AcqID")]
        [Range(0, 99999999999L)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public long AcquirerId { get; set; }

        /// <summary>
        /// A supported currency container supported by the stored account guarantee.
        /// </summary>
        [Ep2XmlEp2ContainerListItem(Name = "SetCurrC", ListItemXmlName = "CurrData")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
        [ValidateEp2Container]
        public List<CurrencyData> Currencies { get; set; }

        /// <summary>
        /// The merchant identifier within the acquirer's system.
        /// </summary>
        [Ep2XmlItem(Name = "MctID")]
        [RegularExpression("^[A-Z0-9]{1,8}[0-9]{7}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public string MerchantId { get; set; }

        /// <summary>
        /// The PMS identity.
        /// </summary>
        [Ep2XmlItem(Name = "PMSID")]
        [Range(0, 99999999999L)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public long? PmsId { get; set; }

        /// <summary>
        /// Identifies the last day of the transactions that are in this container.
        /// </summary>
        [Ep2XmlItem(Name = "PeEndDate")]
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public string PeriodEndDate { get; set; }

        /// <summary>
        /// The date that the export took place.
        /// </summary>
        [Ep2XmlItem(Name = "RAFDate")]
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public string ReconciliationAdviceFileDate { get; set; }

        /// <summary>
        /// The time at which the export took place.
        /// </summary>
        [Ep2XmlItem(Name = "RAFTime")]
        [RegularExpression(@"^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public string ReconciliationAdviceFileTime { get; set; }
    }
}
