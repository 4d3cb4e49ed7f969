using System;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container
{
    /// <summary>
    /// Container for one contactless kernel's capabilities, serialised under the element name given
    /// here. Only KernelId is marked Mandatory and KernelVersion TagMandatory; every other member
    /// is optional and nullable, so an unset value stays null rather than taking a default such as
    /// zero. The byte arrays are capped by MaxLength at 5 or 3 bytes, and KernelVersion at 16
    /// characters.
    /// </summary>
    [Ep2XmlItem(Name = "CtlessTrmCapPerKnl")]
    public class ContactlessTerminalCapabilitiesPerKernel : Ep2Container
    {
        /// <summary>
        /// Additional Terminal Capabilities per Kernel (FFI 5059, TLV 0x9F40)
        /// </summary>
        [Ep2XmlItem(Name = "CtlessAddTrmCap")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [MaxLength(5)]
        public byte[] AdditionalTerminalCapabilities { get; set; }

        /// <summary>
        /// Data Exchange Flag per Kernel
        /// Release 07.20 added it for recognizing whether all data was exchanged between the kernel and the payment
        /// application (alphanumeric tags only)
        /// JCB   : Data Format: N 1                Description: ‘0’ = Standard. ‘1’ = Indicator that all data[Release 07.20] exchanged between kernel and payment application
        /// </summary>
        [Ep2XmlItem(Name = "CtlessDataExchangeFlag")]
        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public short? DataExchangeFlag { get; set; }

        /// <summary>
        /// Kernel Capabilities (FFI 5060, TLV 0x9F2D)
        /// </summary>
        [Ep2XmlItem(Name = "CtlessKnlCap")]
        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public byte[] KernelCapabilities { get; set; }

        /// <summary>
        /// Kernel ID (FFI 1072, TLV 0x9F2A)
        /// </summary>
        [Ep2XmlItem(Name = "CtlessKnlID")]
        [MaxLength(3)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public byte[] KernelId { get; set; }

        /// <summary>
        /// Kernel Version (FFI 5002, TLV 0x9F29)
        /// </summary>
        [Ep2XmlItem(Name = "CtlessKnlVers")]
        [StringLength(16)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviations.None)]
        public string KernelVersion { get; set; }

        /// <summary>
        /// POS Implementation Options (FFI 5058, TLV 0x9F5F)
        /// </summary>
        [Ep2XmlItem(Name = "CtlessPOSImplOptions")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public byte? PosImplementationOptions { get; set; }

        /// <summary>
        /// TRX mode
        /// 0 - Initial Application Selection
        /// 1 - Pre-card Processing with PDOL
        /// 2 - Pre-card Processing2
        /// </summary>
        [Ep2XmlItem(Name = "CtlessTrxMode")]
        [Range(0, 2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public short? TrxMode { get; set; }

        /// <summary>
        /// Builds a flat text form from a subset of the members, with byte arrays rendered as
        /// Base64.
        /// </summary>
        public override string ToString()
        {
            // The parts are joined with no separators and null parts give empty text, so different
            // values can produce the same string. For example, DataExchangeFlag 1 with TrxMode
            // null and DataExchangeFlag null with TrxMode 1 both contribute "1".
            return $"{(AdditionalTerminalCapabilities != null ? Convert.ToBase64String(AdditionalTerminalCapabilities) : null)}{DataExchangeFlag}{(KernelId != null ? Convert.ToBase64String(KernelId) : null)}{KernelVersion}{TrxMode}";
        }
    }
}
