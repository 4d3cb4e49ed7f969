/*
 * Holds the error notification container, tagged with the XML item name errntf, as a set of
 * properties. Each property declares its allowed values through DataAnnotations attributes and
 * carries a condition code. ErrorCode is the only one marked Mandatory, so every other field is a
 * nullable number or a pattern-checked string.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages
{
    [Ep2XmlItem(Name = "errntf")]
    public class ErrorNotification : Ep2Container
    {

        /// <summary>
        /// The bound allows up to 11 digits. RangeAttribute accepts null, so leaving the id unset
        /// still passes.
        /// </summary>
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AcqID")]
        public long? AcquirerId { get; set; }

        [Range(0, 9999)]
        [Ep2XmlItem(Name = "ErrCode")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public int ErrorCode { get; set; }

        /// <summary>
        /// Matches either an empty string or 1 to 8 uppercase letters or digits followed by exactly
        /// 7 digits. A non-empty value is therefore 8 to 15 characters long; for example, AB1234567
        /// is 2 plus 7.
        /// </summary>
        [RegularExpression(@"(^$)|(^[A-Z0-9]{1,8}[0-9]{7}$)")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "MctID")]
        public string MerchantId { get; set; }

        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "PMSID")]
        public long? PmsId { get; set; }

        [Range(0, 999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "POSID")]
        public long? PosId { get; set; }

        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "SCID")]
        public long? SCId { get; set; }

        [RegularExpression(@"(^$)|(^[A-Z0-9]{4}[0-9]{4}$)")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

    }
}
