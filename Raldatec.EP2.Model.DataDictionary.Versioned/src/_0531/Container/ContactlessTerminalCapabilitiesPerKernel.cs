/*
 * Declares a per-kernel contactless terminal capabilities container, with KernelId and
 * AdditionalTerminalCapabilities mandatory and the other fields optional or tag-mandatory.
 * ToString concatenates selected field values into a single string.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container
{
    [Ep2XmlItem(Name = "CtlessTrmCapPerKnl")]
    public class ContactlessTerminalCapabilitiesPerKernel : Ep2Container
    {
        /// <summary>
        /// MaxLength(5) caps the array at five bytes.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [MaxLength(5)]
        [Ep2XmlItem(Name = "CtlessAddTrmCap")]
        public byte[] AdditionalTerminalCapabilities { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [MaxLength(3)]
        [Ep2XmlItem(Name = "CtlessTrmCap")]
        public byte[] ContactlessTerminalCapabilities { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Range(0, 1)]
        [Ep2XmlItem(Name = "CtlessDataExchangeFlag")]
        public short? DataExchangeFlag { get; set; }

        /// <summary>
        /// KernelId is a non-nullable short, so it always holds a value, 0 when never set, unlike
        /// the nullable optional fields.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [Range(0, 99)]
        [Ep2XmlItem(Name = "CtlessKnlID")]
        public short KernelId { get; set; }

        /// <summary>
        /// The pattern accepts only characters from U+0000 to U+007E and from U+00A0 to U+00FF,
        /// with at most 16 characters.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory)]
        [StringLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2XmlItem(Name = "CtlessKnlVers")]
        public string KernelVersion { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Range(0, 2)]
        [Ep2XmlItem(Name = "CtlessTrxMode")]
        public short? TrxMode { get; set; }

        /// <summary>
        /// Values are joined without separators: with an empty capabilities array, DataExchangeFlag
        /// 1 and KernelId 2 give "12", and so do a null flag and KernelId 12.
        /// </summary>
        public override string ToString()
        {
            // A null AdditionalTerminalCapabilities adds nothing. ContactlessTerminalCapabilities
            // is left out of the string, and null nullable fields contribute nothing.
            return Convert.ToBase64String(AdditionalTerminalCapabilities ?? new byte[0]) +
                   DataExchangeFlag +
                   KernelId +
                   KernelVersion +
                   TrxMode;
        }
    }
}
