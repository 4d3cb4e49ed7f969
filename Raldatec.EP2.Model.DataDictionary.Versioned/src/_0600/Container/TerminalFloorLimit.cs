using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container
{
    /// <summary>
    /// The element is named TrmFLCurr, while the limit inside it is named TrmFL. The attribute sits
    /// above the summary, which therefore does not document the class.
    /// </summary>
    [Ep2XmlItem(Name = "TrmFLCurr")]
    /// <summary>
    /// Terminal Floor Limit
    /// For compatibility reason with existing apps, FL is a complex structure with CurrencyCode and FloorLimit.
    /// But this type will only be used for Local Currency with CurrencyCode=999.
    /// All other currencies are provided as individual Property Set on TransactionRange currencies.
    /// </summary>
    public class TerminalFloorLimit : Ep2Container
    {
        /// <summary>
        /// Tag 5F2A
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CurrCode")]
        public short CurrencyCode { get; set; }

        /// <summary>
        /// Tag DFAD05
        /// </summary>
        [MaxLength(4)]
        [Ep2ConditionCode(Enums.Ep2ConditionCode.Mandatory, Enums.Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmFL")]
        public byte[] FloorLimit { get; set; }
    }
}
