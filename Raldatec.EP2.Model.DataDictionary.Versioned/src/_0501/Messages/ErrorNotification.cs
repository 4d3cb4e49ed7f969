/*
 * Describes the errntf element. The error code is its only mandatory member. Every other
 * identifier is optional and nullable, so an absent value stays null rather than defaulting to
 * zero. Each member pairs a DataAnnotations range or pattern check with an EP2 condition code and
 * an XML name.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages
{
    using Common.Attributes;
    using Common.Enums;
    using System.ComponentModel.DataAnnotations;

    [Ep2XmlItem(Name = "errntf")]
    public class ErrorNotification : Common.Ep2Container
    {
        [Range(0, 99999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AcqID")]
        public long? AcquirerId { get; set; }

        /// <summary>
        /// This is a non-nullable int, so an unset code reads as 0, which still lies inside 0 to
        /// 9999.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "ErrCode")]
        public int ErrorCode { get; set; }

        /// <summary>
        /// Accepts either an empty string or 1 to 8 uppercase letters or digits followed by exactly
        /// 7 digits, e.g. AB1234567 (2 + 7).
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
