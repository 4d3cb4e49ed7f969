/*
 * Header of a reconciliation advice file, tagged RAFHead and marked with Ep2StreamItem(TreatAsDom
 * = true). It identifies the acquirer, merchant and PMS, lists settlement currencies, and dates
 * both the file and its period, checking formats through DataAnnotations and the date attribute.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container
{
    [Ep2XmlItem(Name = "RAFHead")]
    [Ep2StreamItem(TreatAsDom = true)]
    public class ReconciliationAdviceFileHeader : Ep2Container
    {
        /// <summary>
        /// The long literal bound selects RangeAttribute's double overload and allows up to 11
        /// digits. Because the type is a non-nullable long, an unset value reads 0, which passes
        /// the range.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqID")]
        public long AcquirerId { get; set; }
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviations.None)]
        [Ep2XmlEp2ContainerListItem(Name = "SetCurrC", ListItemXmlName = "CurrData")]
        public List<CurrencyData> Currencies { get; set; }
        /// <summary>
        /// The pattern takes one to eight uppercase letters or digits followed by exactly seven
        /// digits, so 8 to 15 characters in all. For example, AB1234567 splits into AB and 1234567.
        /// </summary>
        [RegularExpression("^[A-Z0-9]{1,8}[0-9]{7}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MctID")]
        public string MerchantId { get; set; }
        /// <summary>
        /// This is nullable although marked Mandatory, and RangeAttribute lets null through, so the
        /// range check alone does not require a value.
        /// </summary>
        [Range(0, 99999999999)]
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
        /// Six digits HHmmss from 000000 to 235959, so 235959 passes and 240000 fails. The trailing
        /// ? also lets an empty string match.
        /// </summary>
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "RAFTime")]
        public string ReconciliationAdviceFileTime { get; set; }
    }
}
