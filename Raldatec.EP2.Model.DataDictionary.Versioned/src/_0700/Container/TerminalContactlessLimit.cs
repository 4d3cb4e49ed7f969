using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container
{
    using Common = Raldatec.EP2.Model.Common;

    /// <summary>
    /// Interface version 2.7: Ep2Container: SetTrmCtlessLim contains values which are used to specify Terminal Contactless Limits.
    /// </summary>
    [Ep2XmlItem(Name = "SetTrmCtlessLim")]
    public class TerminalContactlessLimit: Ep2Container
    {
        /// <summary>
        /// Interface version 2.7: OptionalString: AID of the contactless application as defined for this particular TID.
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Common.Deviations.None)]
        [Ep2XmlItem(Name= "CtlessAppPrgID")]
        public byte[] ContactlessApplicationPrgramId
        {
            // Stored as raw bytes; MaxLength caps the array at 16 bytes, and being optional, null
            // means the element is not sent.
            get;
            set;
        }

        /// <summary>
        /// Interface version 2.7: OptionalIndicator: converted from boolean.
        /// </summary>
        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Common.Deviations.None)]
        [Ep2XmlItem(Name="CtlessStatusCheckSupportFlag")]
        public short? ContactlessStatusCheckSupportFlag
        {
            // Only 0 or 1 is valid; nullable so that an absent flag stays distinct from an
            // explicit 0.
            get;
            set;
        }

        /// <summary>
        /// 3UCurrencyCode: ISO standard currency codes.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Common.Deviations.None)]
        [Ep2XmlItem(Name = "CurrCode")]
        public short CurrencyCode
        {
            // Non-nullable and mandatory: an unset value is sent as 0, which still passes the 0 to
            // 999 range.
            get;
            set;
        }

        /// <summary>
        /// WelcomeAmt12uz: Maximum amount for terminal-decided card-holder-verification.
        /// </summary>
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Common.Deviations.None)]
        [Ep2XmlItem(Name = "TrmCtlessCVMLim")]
        public long TerminalContactlessCvmLimit
        {
            // The upper bound 999999999999 is the largest 12-digit amount, so it needs a long
            // rather than an int; for example 10000 in minor units stays well inside it.
            get;
            set;
        }

        /// <summary>
        /// WelcomeAmt12uz: Contactless Floor Limit.
        /// </summary>
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Common.Deviations.None)]
        [Ep2XmlItem(Name = "TrmCtlessFL")]
        public long TerminalContactlessFloorLimit
        {
            // Mandatory like the CVM limit, so a default of 0 is always emitted when nothing is
            // assigned.
            get;
            set;
        }

        /// <summary>
        /// WelcomeAmt12uz: Contactless Transaction Limit.
        /// </summary>
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Common.Deviations.None)]
        [Ep2XmlItem(Name = "TrmCtlessTrxLim")]
        public long TerminalContactlessTrxLimit
        {
            get;
            set;
        }

        /// <summary>
        /// WelcomeAmt12uz: Contactless Transaction Limit for terminals supporting On-Device cardholder verification.
        /// </summary>
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Common.Deviations.None)]
        [Ep2XmlItem(Name = "CtlessTrxLimOnDevice")]
        public long? ContactlessTrxLimitOnDevice
        {
            // Nullable because it is optional; null leaves the element out, while 0 would send an
            // explicit zero limit.
            get;
            set;
        }

        /// <summary>
        /// WelcomeAmt12uz: Contactless Transaction Limit for terminals supporting No On-Device cardholder verification.
        /// </summary>
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Common.Deviations.None)]
        [Ep2XmlItem(Name = "CtlessTrxLimNoOnDevice")]
        public long? ContactlessTrxLimitNoOnDevice
        {
            // Kept separate from the on-device limit; either one may be present without the other.
            get;
            set;
        }

        /// <summary>
        /// Interface version 2.1: OptionalIndicator: converted from Boolean.
        /// </summary>
        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Common.Deviations.None)]
        [Ep2XmlItem(Name = "ZeroAmountAllowedFlag")]
        public short? ZeroAmountAllowedFlag
        {
            // Only 0 or 1 is valid; null leaves the flag out of the message.
            get;
            set;
        }

        /// <summary>
        /// Interface version 2.7: Welcomeamt12u: Cash Advance Contactless Cardholder-Verification Method Limit.
        /// </summary>
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Common.Deviations.None)]
        [Ep2XmlItem(Name = "TrmCashAdvanceCtlessCVMLim")]
        public long? TerminalCashAdvanceCtlessCvmLimit
        {
            // Optional and nullable, with the same 12-digit range as the other amounts.
            get;
            set;
        }
    }
}
