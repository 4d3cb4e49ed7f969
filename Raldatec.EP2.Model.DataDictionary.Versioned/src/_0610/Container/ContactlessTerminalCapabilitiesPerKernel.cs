using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container
{
    /// <summary>
    /// Contactless terminal capabilities per kernel.
    /// </summary>
    /// <seealso cref="Raldatec.EP2.Model.DataDictionary.Versioned.Common.Ep2Container" />
    [Ep2XmlItem(Name = "CtlessTrmCapPerKnl")]
    public class ContactlessTerminalCapabilitiesPerKernel : Ep2Container
    {
        /// <summary>
        /// Gets or sets the additional terminal capabilities.
        /// </summary>
        /// <value>
        /// The additional terminal capabilities.
        /// </value>
        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CtlessAddTrmCap")]
        public byte[] AdditionalTerminalCapabilities { get; set; }

        /// <summary>
        /// Gets or sets the contactless terminal capabilities.
        /// </summary>
        /// <value>
        /// The contactless terminal capabilities.
        /// </value>
        [MaxLength(3)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CtlessTrmCap")]
        public byte[] ContactlessTerminalCapabilities { get; set; }

        /// <summary>
        /// Gets or sets the data exchange flag.
        /// </summary>
        /// <value>
        /// The data exchange flag.
        /// </value>
        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CtlessDataExchangeFlag")]
        public short? DataExchangeFlag { get; set; }

        /// <summary>
        /// Gets or sets the kernel identifier.
        /// </summary>
        /// <value>
        /// The kernel identifier.
        /// </value>
        [Range(00, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CtlessKnlID")]
        public short KernelId { get; set; }

        /// <summary>
        /// Gets or sets the kernel version.
        /// </summary>
        /// <value>
        /// The kernel version.
        /// </value>
        [StringLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CtlessKnlVers")]
        public string KernelVersion { get; set; }

        /// <summary>
        /// Gets or sets the TRX mode.
        /// </summary>
        /// <value>
        /// The TRX mode.
        /// </value>
        [Range(0, 2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CtlessTrxMode")]
        public short? TrxMode { get; set; }

        /// <inheritdoc />
        public override string ToString()
        {
            // Builds a flat text key from the fields by plain concatenation with no separators.
            // Different field values can therefore produce the same text, e.g. kernel 1 with
            // version "2" and kernel 12 with an empty version both give "...12". A null nullable
            // flag or mode adds nothing. ContactlessTerminalCapabilities is not part of the key,
            // and a null AdditionalTerminalCapabilities adds nothing either.
            return Convert.ToBase64String(AdditionalTerminalCapabilities ?? new byte[0]) + DataExchangeFlag + KernelId + KernelVersion + TrxMode;
        }
    }
}
