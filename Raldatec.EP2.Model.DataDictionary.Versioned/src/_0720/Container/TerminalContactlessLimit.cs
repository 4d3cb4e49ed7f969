/*
 * Declares one data-dictionary container of contactless limits. Each property carries
 * DataAnnotations bounds, a Mandatory or Optional condition code and its own XML item name. The
 * four Mandatory values are non-nullable numbers. Every Optional value is nullable or an array, so
 * it can be left out.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Xml.Serialization;

    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

    [Ep2XmlItem(Name = "SetTrmCtlessLim")]
    public class TerminalContactlessLimit : Ep2Container
    {
        /// <summary>
        /// MaxLength counts array elements here, so at most 16 bytes pass. A null array passes the
        /// attribute, which fits the Optional code.
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "CtlessAppPrgID")]
        public byte[] ContactlessApplicationPrgramId { get; set; }

        /// <summary>
        /// Range(0, 1) allows only 0 or 1. A null value passes Range, so leaving the flag unset is
        /// valid.
        /// </summary>
        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "CtlessStatusCheckSupportFlag")]
        public short? ContactlessStatusCheckSupportFlag { get; set; }

        /// <summary>
        /// Because the property is not nullable, an unset currency code is 0, which lies inside 0
        /// to 999 and so passes validation.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "CurrCode")]
        public short CurrencyCode { get; set; }

        /// <summary>
        /// The double bound admits amounts of up to twelve digits: 999999999999 passes and
        /// 1000000000000 fails. That maximum is below 2^53, so converting the long to double for
        /// the check is exact.
        /// </summary>
        [Range(0d, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrmCtlessCVMLim")]
        public long TerminalContactlessCvmLimit { get; set; }

        /// <summary>
        /// As with the other mandatory amounts, an unset value is 0 and still passes the range.
        /// </summary>
        [Range(0d, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrmCtlessFL")]
        public long TerminalContactlessFloorLimit { get; set; }

        [Range(0d, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TrmCtlessTrxLim")]
        public long TerminalContactlessTrxLimit { get; set; }

        /// <summary>
        /// The nullable amounts share the twelve-digit bound. Null passes Range, so only values
        /// that are supplied get checked.
        /// </summary>
        [Range(0d, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "CtlessTrxLimOnDevice")]
        public long? ContactlessTrxLimitOnDevice { get; set; }

        [Range(0d, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "CtlessTrxLimNoOnDevice")]
        public long? ContactlessTrxLimitNoOnDevice { get; set; }

        /// <summary>
        /// Same 0-or-1 rule as the status-check flag, with null allowed.
        /// </summary>
        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "ZeroAmountAllowedFlag")]
        public short? ZeroAmountAllowedFlag { get; set; }

        [Range(0d, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "TrmCashAdvanceCtlessCVMLim")]
        public long? TerminalCashAdvanceCtlessCvmLimit { get; set; }

        [Range(0d, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "TrmCashAdvanceCtlessFL")]
        public long? TerminalCashAdvanceCtlessFloorLimit { get; set; }

        [Range(0d, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "TrmCBCtlessCVMLim")]
        public long? TerminalCashbackCtlessCvmLimit { get; set; }

        [Range(0d, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "TrmCBCtlessFL")]
        public long? TerminalCashbackCtlessFloorLimit { get; set; }
    }
}
