using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container
{
    /// <summary>
    /// Container serialized as the SetTrmCtlessLim element. Currency code and the three terminal
    /// limits are mandatory, and every other member is optional. Each amount is capped at
    /// 999_999_999_999, which is twelve decimal digits, so the values are held in long rather than
    /// int. The two flags are restricted to 0 or 1 and stay nullable, so an unset flag can be told
    /// apart from an explicit 0. The application program id may hold at most 16 bytes.
    /// </summary>
    [Ep2XmlItem(Name = "SetTrmCtlessLim")]
    public class TerminalContactlessLimit : Ep2Container
    {
        /// <summary>
        ///     The Contactless Application Program Id 
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CtlessAppPrgID")]
        public byte[] ContactlessApplicationPrgramId { get; set; }

        /// <summary>
        ///     CCL Capability Support Flag
        ///     0 = CCL Capability Check Not Supported
        ///     1 = CCL Capability Check Supported
        /// </summary>
        [Range(0,1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CtlessStatusCheckSupportFlag")]
        public short? ContactlessStatusCheckSupportFlag { get; set; }

        /// <summary>
        ///     Currency code
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CurrCode")]
        public short CurrencyCode { get; set; }

        /// <summary>
        ///     The Terminal Contactless CVM Limit
        /// </summary>
        [Range(0, 999_999_999_999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmCtlessCVMLim")]
        public long TerminalContactlessCvmLimit { get; set; }

        /// <summary>
        ///     The Floor Limit
        /// </summary>
        [Range(0, 999_999_999_999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmCtlessFL")]
        public long TerminalContactlessFloorLimit { get; set; }

        /// <summary>
        ///     The Terminal Contactless Transaction Limit
        /// </summary>
        [Range(0, 999_999_999_999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmCtlessTrxLim")]
        public long TerminalContactlessTrxLimit { get; set; }

        /// <summary>
        ///     Terminal Contactless Transaction Limit On-Device w CDCVM
        /// </summary>
        [Range(0, 999_999_999_999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CtlessTrxLimOnDevice")]
        public long? ContactlessTrxLimitOnDevice { get; set; }

        /// <summary>
        ///     Terminal Contactless Transaction Limit On-Device w/o CDCVM
        /// </summary>
        [Range(0, 999_999_999_999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CtlessTrxLimNoOnDevice")]
        public long? ContactlessTrxLimitNoOnDevice { get; set; }

        /// <summary>
        ///     Zero Amount Allowed Flag
        ///     0 = Zero Amount Transaction Not Allowed
        ///     1 = Zero Amount Transaction Allowed
        /// </summary>
        [Range(0,1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ZeroAmountAllowedFlag")]
        public short? ZeroAmountAllowedFlag { get; set; }

        /// <summary>
        ///     The Terminal Cash Advance Contactless CVM Limit
        /// </summary>
        [Range(0, 999_999_999_999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmCashAdvanceCtlessCVMLim")]
        public long? TerminalCashAdvanceCtlessCvmLimit { get; set; }

        /// <summary>
        ///     The Cash Advance Contactless Floor Limit
        /// </summary>
        [Range(0, 999_999_999_999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmCashAdvanceCtlessFL")]
        public long? TerminalCashAdvanceCtlessFloorLimit { get; set; }

        /// <summary>
        ///     The Terminal Cashback Contactless CVM Limit
        /// </summary>
        [Range(0, 999_999_999_999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmCBCtlessCVMLim")]
        public long? TerminalCashbackCtlessCvmLimit { get; set; }

        /// <summary>
        ///     The Cashback Contactless Floor Limit
        /// </summary>
        [Range(0, 999_999_999_999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmCBCtlessFL")]
        public long? TerminalCashbackCtlessFloorLimit { get; set; }
    }
}
