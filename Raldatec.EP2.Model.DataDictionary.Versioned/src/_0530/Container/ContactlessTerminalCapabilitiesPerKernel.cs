using System;
using System.ComponentModel.DataAnnotations;

using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

using ValidationContext = System.ComponentModel.DataAnnotations.ValidationContext;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container
{
    /// <inheritdoc />
    [Ep2XmlItem(Name = "CtlessTrmCapPerKnl")]
    public class ContactlessTerminalCapabilitiesPerKernel : Common.Ep2Container
    {
        /// <summary>
        /// Gets or sets the additional terminal capabilities.
        /// </summary>
        /// <value>
        /// The additional terminal capabilities.
        /// </value>
        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessAddTrmCap")]
        public byte[] AdditionalTerminalCapabilities { get; set; }

        /// <summary>
        /// Gets or sets the terminal capabilities.
        /// </summary>
        /// <value>
        /// The terminal capabilities.
        /// </value>
        [MaxLength(3)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessTrmCap")]
        public byte[] ContactlessTerminalCapabilities { get; set; }

        /// <summary>
        /// Gets or sets the kernel identifier.
        /// </summary>
        /// <value>
        /// The kernel identifier.
        /// </value>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessKnlID")]
        public short KernelId { get; set; }

        /// <inheritdoc />
        public override string ToString()
        {
            // A null AdditionalTerminalCapabilities adds nothing. The kernel id is appended with no
            // separator. For example, bytes { 0x01, 0x02 } with KernelId 3 give "AQI=" + "3" =
            // "AQI=3". Base64 output is unpadded when the byte count is a multiple of three, so
            // the digits may follow the encoded text directly.
            return Convert.ToBase64String(this.AdditionalTerminalCapabilities ?? new byte[0]) + this.KernelId;
        }
    }
}
