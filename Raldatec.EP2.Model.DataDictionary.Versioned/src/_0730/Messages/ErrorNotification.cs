/*
 * Describes the errntf error element as an Ep2Container whose properties pair DataAnnotations
 * limits with Ep2 XML names and condition codes. Only ErrorCode is mandatory, so the optional
 * numeric identifiers are nullable.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages
{
    [Ep2XmlItem(Name = "errntf")]
    public class ErrorNotification : Ep2Container
    {
        /// <summary>
        /// 99999999999 allows at most eleven digits, and DataAnnotations range checks pass a null
        /// value.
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
        /// Accepts empty, or one to eight uppercase letters or digits followed by exactly seven
        /// digits, e.g. AB1234567.
        /// </summary>
        [RegularExpression( @"(^$)|(^[A-Z0-9]{1,8}[0-9]{7}$)")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "MctID")]
        public string MerchantId { get; set; }

        /// <summary>
        /// 9.99999999990E+10 equals 99999999999, the same eleven-digit bound as AcquirerId written
        /// as a double.
        /// </summary>
        [Range(0d, 9.99999999990E+10)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "PMSID")]
        public long? PmsId { get; set; }

        [Range(0, 999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "POSID")]
        public long? PosId { get; set; }

        [Range(0d, 9.99999999990E+10)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "SCID")]
        public long? SCId { get; set; }

        [RegularExpression( @"(^$)|(^[A-Z0-9]{4}[0-9]{4}$)")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }
    }
}
