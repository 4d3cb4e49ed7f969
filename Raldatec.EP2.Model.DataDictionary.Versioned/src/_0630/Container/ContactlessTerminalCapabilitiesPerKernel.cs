/*
 * Holds one kernel's contactless terminal capability values, each property bound to an XML element
 * name and limited by data annotations: byte arrays by maximum length, KernelVersion by a
 * 16-character length and a character-range pattern, and the short flags by ranges such as 0 to 2
 * for TrxMode. KernelId is marked mandatory, KernelVersion tag-mandatory and every other value
 * optional. ToString joins only five of the values into a single string, and KernelCapabilities
 * and PosImplementationOptions take no part in it.
 */
using System;
using System.ComponentModel.DataAnnotations;

using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

#pragma warning disable 618

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container
{
    /**
     * <summary>Contactless Terminal Capabilities Per Kernel</summary>
     */
    [Ep2XmlItem(Name = "CtlessTrmCapPerKnl")]
    public class ContactlessTerminalCapabilitiesPerKernel : Ep2Container
    {
        /**
         * <summary>Kernel ID</summary>
         */
        [Ep2XmlItem(Name = "CtlessKnlID")]
        [MaxLength(3)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public byte[] KernelId { get; set; }

        /**
         * <summary>Kernel Version</summary>
         */
        [Ep2XmlItem(Name = "CtlessKnlVers")]
        [StringLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviations.None)]
        public string KernelVersion { get; set; }

        /**
         * <summary>Terminal Additional Transaction Capabilities</summary>
         */
        [Ep2XmlItem(Name = "CtlessAddTrmCap")]
        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public byte[] AdditionalTerminalCapabilities { get; set; }

        /**
         * <summary>Kernel Capabilities</summary>
         */
        [Ep2XmlItem(Name = "CtlessKnlCap")]
        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public byte[] KernelCapabilities { get; set; }

        /**
         * <summary>Implementation Options</summary>
         */
        [Ep2XmlItem(Name = "CtlessPOSImplOptions")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public byte? PosImplementationOptions { get; set; }

        /**
         * <summary>Transaction Mode</summary>
         */
        [Ep2XmlItem(Name = "CtlessTrxMode")]
        [Range(0, 2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public short? TrxMode { get; set; }

        /**
         * <summary>Data Exchange Flag</summary>
         */
        [Ep2XmlItem(Name = "CtlessDataExchangeFlag")]
        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public short? DataExchangeFlag { get; set; }

        /// <inheritdoc/>
        public override string ToString()
        {
            // Byte arrays are Base64-encoded, and a null array gives null, which concatenation
            // treats as empty; a null short adds nothing either. Parts are appended in a fixed
            // order with no separators: capabilities {0x01}, flag 1, kernel {0x02}, version "v1"
            // and mode 2 give "AQ==1Ag==v12".
            return (AdditionalTerminalCapabilities == null ? null : Convert.ToBase64String(AdditionalTerminalCapabilities)) +
                   DataExchangeFlag +
                   (KernelId == null ? null : Convert.ToBase64String(KernelId)) +
                   KernelVersion +
                   TrxMode;
        }
    }
}
