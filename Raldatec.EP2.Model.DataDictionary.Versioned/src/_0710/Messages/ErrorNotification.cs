/*
 * Models the errntf error-report element. Each property pairs a DataAnnotations check (Range or
 * RegularExpression) with a condition code and an XML item name. Only ErrorCode is marked
 * Mandatory; every other member is nullable and Optional.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages
{
    [Ep2XmlItem(Name = "errntf")]
    public class ErrorNotification : Ep2Container
    {
        /// <summary>
        /// Range uses double bounds here, so the ceiling of 99999999999 allows at most eleven
        /// decimal digits. A null value is not checked by Range, so leaving it unset passes.
        /// </summary>
        [Range(0, 99999999999.0)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqID")]
        public long? AcquirerId { get; set; }

        /// <summary>
        /// Mandatory, yet a plain int, so an unassigned code reads 0, which lies inside 0 to 9999.
        /// </summary>
        [Range(0, 9999)]
        [Ep2XmlItem(Name = "ErrCode")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public int ErrorCode { get; set; }

        /// <summary>
        /// Accepts either an empty string, or one to eight uppercase letters or digits followed by
        /// exactly seven digits. For example, "A1234567" (8 characters) and "ABCDEFGH1234567" (15
        /// characters) match, while any lowercase letter fails.
        /// </summary>
        [RegularExpression("(^$)|(^[A-Z0-9]{1,8}[0-9]{7}$)")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MctID")]
        public string MerchantId { get; set; }

        [Range(0, 99999999999.0)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PMSID")]
        public long? PmsId { get; set; }

        /// <summary>
        /// Unlike the other numeric ids, the bound here is six digits, 0 to 999999, although the
        /// type is still long?.
        /// </summary>
        [Range(0, 999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "POSID")]
        public long? PosId { get; set; }

        [Range(0, 99999999999.0)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "SCID")]
        public long? SCId { get; set; }

        /// <summary>
        /// The empty alternative lets an empty string pass. Otherwise the value must be four
        /// uppercase letters or digits followed by four digits, as in "AB121234".
        /// </summary>
        [RegularExpression("(^$)|(^[A-Z0-9]{4}[0-9]{4}$)")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }
    }
}
