/*
 * Describes the error notification payload as an errntf element. Each property carries an XML
 * name, a mandatory or optional condition code, and a range or pattern. Only the error code is
 * mandatory; every other identifier is nullable or accepts an empty string.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages
{
    [Ep2XmlItem(Name = "errntf")]
    public class ErrorNotification : Common.Ep2Container
    {
        [Range(0d, 99999999999d)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "AcqID")]
        public long? AcquirerId { get; set; }

        [Range(0, 9999)]
        [Ep2XmlItem(Name = "ErrCode")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public int ErrorCode { get; set; }

        /// <summary>
        /// An empty string passes the first alternative. Otherwise one to eight uppercase letters
        /// or digits must come before exactly seven digits, for example AB1234567.
        /// </summary>
        [RegularExpression(@"(^$)|(^[A-Z0-9]{1,8}[0-9]{7}$)")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "MctID")]
        public string MerchantId { get; set; }

        [Range(0d, 99999999999d)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "PMSID")]
        public long? PmsId { get; set; }

        /// <summary>
        /// POSID allows at most six digits, while the other numeric identifiers allow up to eleven.
        /// </summary>
        [Range(0, 999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "POSID")]
        public long? PosId { get; set; }

        [Range(0d, 99999999999d)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "SCID")]
        public long? SCId { get; set; }

        [RegularExpression(@"(^$)|(^[A-Z0-9]{4}[0-9]{4}$)")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }
    }
}
