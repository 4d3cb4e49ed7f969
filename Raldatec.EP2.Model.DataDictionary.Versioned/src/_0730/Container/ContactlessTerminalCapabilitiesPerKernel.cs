using System;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using extReg = Raldatec.EP2.Model.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container
{
    /// <summary>
    /// Describes one contactless kernel. Only KernelId is Mandatory, with at most 3 bytes.
    /// KernelVersion is TagMandatory, and its regex also accepts the empty string. The byte arrays
    /// are capped by MaxLength, not fixed to an exact length.
    /// </summary>
    [Ep2XmlItem(Name = "CtlessTrmCapPerKnl")]
    public class ContactlessTerminalCapabilitiesPerKernel : Ep2Container
    {
        /// <summary>
        /// Byte string of the additional terminal capabilities
        /// </summary>
        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, extReg.Deviations.None)]
        [Ep2XmlItem(Name = "CtlessAddTrmCap")]
        public byte[] AdditionalTerminalCapabilities { get; set; }

        /// <summary>
        /// Number indicating if data exchange is supported
        /// </summary>
        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, extReg.Deviations.None)]
        [Ep2XmlItem(Name = "CtlessDataExchangeFlag")]
        public short? DataExchangeFlag { get; set; }

        /// <summary>
        /// Byte string of the kernel security and exchange capabilities
        /// </summary>
        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, extReg.Deviations.None)]
        [Ep2XmlItem(Name = "CtlessKnlCap")]
        public byte[] KernelCapabilities { get; set; }

        /// <summary>
        /// Byte string of the DF-Name of the kernel
        /// </summary>
        [MaxLength(3)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, extReg.Deviations.None)]
        [Ep2XmlItem(Name = "CtlessKnlID")]
        public byte[] KernelId { get; set; }

        /// <summary>
        /// String of at most 16 characters which are 7-bit ASCII or LATIN-1
        /// </summary>
        [StringLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, extReg.Deviations.None)]
        [Ep2XmlItem(Name = "CtlessKnlVers")]
        public string KernelVersion { get; set; }

        /// <summary>
        /// Byte indicating the implementation options of the POS
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, extReg.Deviations.None)]
        [Ep2XmlItem(Name = "CtlessPOSImplOptions")]
        public byte? PosImplementationOptions { get; set; }

        /// <summary>
        /// Number indicating the transaction mode of the kernel
        /// </summary>
        [Range(0, 2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, extReg.Deviations.None)]
        [Ep2XmlItem(Name = "CtlessTrxMode")]
        public short? TrxMode { get; set; }

        /// <inheritdoc/>
        public override string ToString()
        {
            // Null byte arrays and null numbers format as empty text. The fields are joined with
            // no separator, so the result cannot be split back into its fields. For example, a
            // 3-byte KernelId becomes 4 Base64 characters.
            return string.Format("{0}{1}{2}{3}{4}",
                AdditionalTerminalCapabilities == null ? null : Convert.ToBase64String(AdditionalTerminalCapabilities),
                DataExchangeFlag, KernelId == null ? null : Convert.ToBase64String(KernelId),
                KernelVersion, TrxMode);
        }
    }
}
