using System;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using AutoMapper;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container
{
    /// <summary>
    /// Capabilities for one contactless kernel. Only KernelId is fully mandatory. KernelVersion is
    /// TagMandatory, and everything else is optional regardless of the kernel.
    /// </summary>
    [Ep2XmlItem(Name = "CtlessTrmCapPerKnl")]
    public class ContactlessTerminalCapabilitiesPerKernel : Ep2Container
    {
        /// <summary>
        /// Terminal capabilities associated with this kernel
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [MaxLength(5)]
        [Ep2XmlItem(Name = "CtlessAddTrmCap")]
        public byte[] AdditionalTerminalCapabilities { get; set; }

        /// <summary>
        /// Exchange mode to be used during contactless
        /// - 0 - not to engage in data exchange phase
        /// - 1 - to engage in data exchange phase
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 1)]
        [Ep2XmlItem(Name = "CtlessDataExchangeFlag")]
        public Int16? DataExchangeFlag { get; set; }

        /// <summary>
        /// Kernel capabilities
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [MaxLength(5)]
        [Ep2XmlItem(Name = "CtlessKnlCap")]
        public byte[] KernelCapabilities { get; set; }

        /// <summary>
        /// ID of the contactless kernel
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [MaxLength(3)]
        [Ep2XmlItem(Name = "CtlessKnlID")]
        public byte[] KernelId { get; set; }

        /// <summary>
        /// Contact chip kernel version or contactless kernel version
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviations.None)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [StringLength(16)]
        [Ep2XmlItem(Name = "CtlessKnlVers")]
        public string KernelVersion { get; set; }

        /// <summary>
        /// POS implementation options
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CtlessPOSImplOptions")]
        public byte? PosImplementationOptions { get; set; }

        /// <summary>
        /// Contactless transaction mode
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Range(0, 2)]
        [Ep2XmlItem(Name = "CtlessTrxMode")]
        public Int16? TrxMode { get; set; }

        /// <summary>
        /// Concatenates selected fields with no separators, so different field splits can give the
        /// same text. PosImplementationOptions and KernelCapabilities are left out.
        /// </summary>
        public override string ToString()
        {
            // Byte arrays are Base64 encoded, and a null array becomes empty. For example, bytes
            // {1,2,3} become "AQID".
            var additionalTerminalCapabilities = AdditionalTerminalCapabilities == null ? string.Empty : Convert.ToBase64String(AdditionalTerminalCapabilities);
            var kernelId = KernelId == null ? string.Empty : Convert.ToBase64String(KernelId);

            // A null nullable number interpolates as empty. With DataExchangeFlag 1, kernelId
            // "AQID", version "1.0" and TrxMode null, the result is "1AQID1.0".
            return $"{additionalTerminalCapabilities}{DataExchangeFlag}" +
                   $"{kernelId}{KernelVersion}{TrxMode}";
        }
    }
}
