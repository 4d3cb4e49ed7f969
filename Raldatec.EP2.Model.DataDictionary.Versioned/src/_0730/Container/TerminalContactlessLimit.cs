/*
 * Describes one contactless limit set for the terminal, exchanged as the SetTrmCtlessLim XML
 * element. Each property carries its XML element name, a condition code, and DataAnnotations
 * attributes that bound its length or value. Mandatory numbers are plain short or long and
 * optional ones are nullable. An absent optional value is therefore null, while an unset mandatory
 * one is 0.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container
{
    using System.ComponentModel.DataAnnotations;
    using System.Diagnostics.CodeAnalysis;

    using Raldatec.EP2.Model.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

    [Ep2XmlItem(Name = "SetTrmCtlessLim")]
    [SuppressMessage("ReSharper", "InconsistentNaming", Justification = "EP2 protocol names used.")]
    public class TerminalContactlessLimit : Ep2Container
    {
        /// <summary>
        /// Optional byte array of at most 16 bytes. MaxLength counts array elements, so a 17-byte
        /// value fails validation.
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CtlessAppPrgID")]
        public byte[] ContactlessApplicationPrgramId { get; set; }

        /// <summary>
        /// Allowed values are 0 and 1 only, and null means the element is absent.
        /// </summary>
        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CtlessStatusCheckSupportFlag")]
        public short? ContactlessStatusCheckSupportFlag { get; set; }

        /// <summary>
        /// Currency code in the range 0 to 999; for example, 756 passes and 1000 fails.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CurrCode")]
        public short CurrencyCode { get; set; }

        /// <summary>
        /// The bounds are doubles because the range reaches twelve nines, 999999999999, which fits
        /// in a long and is exact as a double. Amounts up to twelve digits pass and 1000000000000
        /// fails.
        /// </summary>
        [Range(0d, 999999999999d)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmCtlessCVMLim")]
        #pragma warning disable CA1720 // Identifier contains type name
        public long TerminalContactlessCvmLimit { get; set; }
        #pragma warning restore CA1720 // Identifier contains type name

        [Range(0d, 999999999999d)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmCtlessFL")]
        #pragma warning disable CA1720 // Identifier contains type name
        public long TerminalContactlessFloorLimit { get; set; }
        #pragma warning restore CA1720 // Identifier contains type name

        [Range(0d, 999999999999d)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmCtlessTrxLim")]
        #pragma warning disable CA1720 // Identifier contains type name
        public long TerminalContactlessTrxLimit { get; set; }
        #pragma warning restore CA1720 // Identifier contains type name

        /// <summary>
        /// Optional limits for the on-device and no-on-device cases, with the same twelve-digit
        /// range as the mandatory limits above.
        /// </summary>
        [Range(0d, 999999999999d)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CtlessTrxLimOnDevice")]
        #pragma warning disable CA1720 // Identifier contains type name
        public long? ContactlessTrxLimitOnDevice { get; set; }
        #pragma warning restore CA1720 // Identifier contains type name

        [Range(0d, 999999999999d)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CtlessTrxLimNoOnDevice")]
        #pragma warning disable CA1720 // Identifier contains type name
        public long? ContactlessTrxLimitNoOnDevice { get; set; }
        #pragma warning restore CA1720 // Identifier contains type name

        /// <summary>
        /// Optional 0-or-1 flag, checked the same way as the status check flag.
        /// </summary>
        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ZeroAmountAllowedFlag")]
        public short? ZeroAmountAllowedFlag { get; set; }

        /// <summary>
        /// The cash advance and cashback limits from here to the end are all optional, nullable,
        /// and bounded to twelve digits.
        /// </summary>
        [Range(0d, 999999999999d)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmCashAdvanceCtlessCVMLim")]
        public long? TerminalCashAdvanceCtlessCvmLimit { get; set; }

        [Range(0d, 999999999999d)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmCashAdvanceCtlessFL")]
        public long? TerminalCashAdvanceCtlessFloorLimit { get; set; }

        [Range(0d, 999999999999d)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmCBCtlessCVMLim")]
        public long? TerminalCashbackCtlessCvmLimit { get; set; }

        [Range(0d, 999999999999d)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmCBCtlessFL")]
        public long? TerminalCashbackCtlessFloorLimit { get; set; }
    }
}
