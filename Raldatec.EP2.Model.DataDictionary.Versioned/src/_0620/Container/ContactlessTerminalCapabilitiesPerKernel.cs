/*
 * Describes the terminal's contactless capabilities for one kernel and flattens all five values
 * into one string in ToString. Its condition codes do not depend on any parent. Capabilities and
 * kernel id are Mandatory, the kernel version is TagMandatory, and the two flags are Optional.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container
{
    [Ep2XmlItem(Name = "CtlessTrmCapPerKnl")]
    public class ContactlessTerminalCapabilitiesPerKernel : Ep2Container
    {
        /// <summary>
        /// Concatenates fields with no separator, so different values can give the same string.
        /// A null byte array is rendered as an empty string.
        /// </summary>
        public override string ToString()
        {
            // Null nullable shorts and a null KernelVersion also add nothing. For example,
            // DataExchangeFlag 1 and TrxMode 2 with every other value null give "12".
            return Convert.ToBase64String(AdditionalTerminalCapabilities ?? new byte[0]) + DataExchangeFlag + Convert.ToBase64String(KernelId ?? new byte[0]) + KernelVersion + TrxMode;
        }

        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CtlessAddTrmCap")]
        public byte[] AdditionalTerminalCapabilities { get; set; }

        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CtlessDataExchangeFlag")]
        public short? DataExchangeFlag { get; set; }

        [MaxLength(3)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CtlessKnlID")]
        public byte[] KernelId { get; set; }

        /// <summary>
        /// The value may hold up to 16 characters, each in U+0000–U+007E or U+00A0–U+00FF. DEL and
        /// U+0080–U+009F are rejected, and an empty string matches the pattern.
        /// </summary>
        [StringLength(16)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CtlessKnlVers")]
        public string KernelVersion { get; set; }

        [Range(0, 2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CtlessTrxMode")]
        public short? TrxMode { get; set; }
    }
}
