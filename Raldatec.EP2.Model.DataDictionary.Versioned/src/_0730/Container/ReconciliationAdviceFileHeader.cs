using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using System.Collections.Generic;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container
{
    /// <summary>
    /// EP2 reconciiation advice file header object.
    /// </summary>
    [Ep2XmlItem(Name = "RAFHead")]
    [Ep2StreamItem(TreatAsDom = true)]
    public class ReconciliationAdviceFileHeader : Ep2Container
    {
        /// <summary>
        /// Acquirer id.
        /// </summary>
        [Range(0, 99999999999), Ep2ConditionCode(Ep2ConditionCode.Mandatory), Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// Currencies.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory)]
        [Ep2XmlEp2ContainerListItem(Name = "SetCurrC", ListItemXmlName = "CurrData")]
        public List<CurrencyData> Currencies { get; set; }

        /// <summary>
        /// Merchant id.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{1,8}[0-9]{7}$"), Ep2ConditionCode(Ep2ConditionCode.Mandatory), Ep2XmlItem(Name = "MctID")]
        public string MerchantId { get; set; }

        /// <summary>
        /// PMSID.
        /// </summary>
        [Range(0, 99999999999), Ep2ConditionCode(Ep2ConditionCode.Mandatory), Ep2XmlItem(Name = "PMSID")]
        public long? PmsId { get; set; }

        /// <summary>
        /// Settlement date.
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd"), Ep2ConditionCode(Ep2ConditionCode.Mandatory), Ep2XmlItem(Name = "PeEndDate")]
        public string PeriodEndDate { get; set; }

        /// <summary>
        /// Date of the reconciliation advice file.
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd"), Ep2ConditionCode(Ep2ConditionCode.Mandatory), Ep2XmlItem(Name = "RAFDate")]
        public string ReconciliationAdviceFileDate { get; set; }

        /// <summary>
        /// Time of the reconciliation advice file.
        /// </summary>
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$"), Ep2ConditionCode(Ep2ConditionCode.Mandatory), Ep2XmlItem(Name = "RAFTime")]
        public string ReconciliationAdviceFileTime { get; set; }
    }
}
