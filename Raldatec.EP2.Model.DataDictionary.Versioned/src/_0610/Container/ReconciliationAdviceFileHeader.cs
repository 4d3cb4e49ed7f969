/*
 * Carries the header of a reconciliation advice file: acquirer, merchant and PMS identifiers, the
 * settlement currency list, the period end date and the file's own date and time. DataAnnotations
 * Range and RegularExpression attributes bound the values. ValidateDateTimeOffset checks the date
 * strings against yyyyMMdd, and ValidateEp2Container marks the nested currency list.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container
{
    [Ep2XmlItem(Name = "RAFHead")]
    [Ep2StreamItem(TreatAsDom = true)]
    public class ReconciliationAdviceFileHeader : Ep2Container
    {
        /// <summary>
        /// The upper bound 99999999999 allows up to 11 decimal digits, which is beyond the range of
        /// int, so the property is a long.
        /// </summary>
        [Ep2XmlItem(Name = "AcqID")]
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public long AcquirerId { get; set; }

        [Ep2XmlEp2ContainerListItem(Name = "SetCurrC", ListItemXmlName = "CurrData")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public List<CurrencyData> Currencies { get; set; }

        /// <summary>
        /// Character
        /// </summary>
        [Ep2XmlItem(Name = "MctID")]
        [RegularExpression("^[A-Z0-9]{1,8}[0-9]{7}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public string MerchantId { get; set; }

        /// <summary>
        /// Uses the same 11-digit bound as AcquirerId; the nullable type lets an unset value be
        /// told apart from zero.
        /// </summary>
        [Ep2XmlItem(Name = "PMSID")]
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public long? PmsId { get; set; }

        [Ep2XmlItem(Name = "PeEndDate")]
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public string PeriodEndDate { get; set; }

        /// <summary>
        /// Both dates are eight digits, year then month then day. The time field below takes
        /// hhmmss, where 235959 matches the expression and 240000 does not, because the hour group
        /// stops at 23.
        /// </summary>
        [Ep2XmlItem(Name = "RAFDate")]
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public string ReconciliationAdviceFileDate { get; set; }

        /// <summary>
        /// Character
        /// Fix 6 chars
        /// Format: hhmmss
        /// </summary>
        [Ep2XmlItem(Name = "RAFTime")]
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public string ReconciliationAdviceFileTime { get; set; }
    }
}
