/*
 * Models the header of a reconciliation advice file, carrying acquirer, merchant and PMS
 * identifiers, settlement currencies, a period end date and the file's date and time. The class is
 * marked with Ep2StreamItem with TreatAsDom set to true. The dates stay strings and are checked
 * against the yyyyMMdd format by ValidateDateTimeOffset.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container
{
    [Ep2XmlItem(Name = "RAFHead")]
    [Ep2StreamItem(TreatAsDom = true)]
    public class ReconciliationAdviceFileHeader : Ep2Container
    {
        /// <summary>
        /// Range takes doubles here because the eleven-digit upper bound 99999999999 exceeds int,
        /// so a long of 100000000000 fails.
        /// </summary>
        [Range(0d, 99999999999d)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }

        /// <summary>
        /// The list attribute gives SetCurrC as the list name and CurrData as the name of each
        /// item.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviations.None)]
        [Ep2XmlEp2ContainerListItem(Name = "SetCurrC", ListItemXmlName = "CurrData")]
        public List<CurrencyData> Currencies { get; set; }

        /// <summary>
        /// Eight to fifteen characters whose last seven are digits. "A1234567" matches with one
        /// leading character, and "AB12345678" matches with "AB1" leading.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{1,8}[0-9]{7}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MctID")]
        public string MerchantId { get; set; }

        /// <summary>
        /// PmsId is nullable and Range treats null as valid, so an unset PmsId passes Range despite
        /// its Mandatory code.
        /// </summary>
        [Range(0d, 99999999999d)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PMSID")]
        public long? PmsId { get; set; }

        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PeEndDate")]
        public string PeriodEndDate { get; set; }

        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "RAFDate")]
        public string ReconciliationAdviceFileDate { get; set; }

        /// <summary>
        /// Accepts six digits as HHmmss, with hours 00 to 23 and minutes and seconds 00 to 59, or
        /// an empty string. "235959" passes and "240000" fails.
        /// </summary>
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "RAFTime")]
        public string ReconciliationAdviceFileTime { get; set; }
    }
}
