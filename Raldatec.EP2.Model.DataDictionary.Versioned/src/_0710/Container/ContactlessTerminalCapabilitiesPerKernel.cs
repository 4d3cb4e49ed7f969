namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using Common;
    using Common.Attributes;
    using Validation;

    using Deviations = Raldatec.EP2.Model.Common.Deviations;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;



    /// <summary>Object type containing the data elements that a device passes to a terminal to signal what kernels it supports.CONTAINER CONTACTLESS TERMINAL CAPABILITIES PER KERNEL
    ///
    /// Comment: Object type containing the data elements that a device passes to a terminal to signal what kernels it supports.</summary>
    [Ep2XmlItem(Name = "CtlessTrmCapPerKnl")]
    public class ContactlessTerminalCapabilitiesPerKernel : Ep2Container 
    {

	    /// <summary>Additional contactless Terminal Capabilities data element
        /// </summary>
        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CtlessAddTrmCap")]
        public byte[] AdditionalTerminalCapabilities { get; set; }


	    /// <summary>Data exchange flag data element
        /// </summary>
        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CtlessDataExchangeFlag")]
        public Int16? DataExchangeFlag { get; set; }


	    /// <summary>Contactless Kernel capabilities data element
        /// </summary>
        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CtlessKnlCap")]
        public byte[] KernelCapabilities { get; set; }


	    /// <summary>Contactless Kernel ID data element
        /// </summary>
        [MaxLength(3)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CtlessKnlID")]
        public byte[] KernelId { get; set; }


	    /// <summary>Contactless Kernel Version Number data element
        /// </summary>
        [StringLength(16)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CtlessKnlVers")]
        public string KernelVersion { get; set; }


	    /// <summary>POS System Implementation options data element
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CtlessPOSImplOptions")]
        public byte? PosImplementationOptions { get; set; }


	    /// <summary>Transaction mode data element
        /// </summary>
        [Range(0, 2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CtlessTrxMode")]
        public Int16? TrxMode { get; set; }


        /// <summary>
        /// Builds a compact text form from the fields, written one after another with no separator.
        /// KernelCapabilities and PosImplementationOptions are not included, so two instances
        /// differing only in those fields give the same string.
        /// </summary>
        public override string ToString()
        {
            // string.Concat turns null arguments into empty text, so any missing optional field
            // simply drops out. The byte arrays are Base64-encoded so they appear as printable
            // text rather than as the array type name. For example, with only DataExchangeFlag = 1
            // and TrxMode = 2 set, the result is "12". Since field boundaries are lost, the string
            // cannot be parsed back into fields.
            return string.Concat
            (
                AdditionalTerminalCapabilities == null ? null : Convert.ToBase64String
                (
                    AdditionalTerminalCapabilities
                ),

                DataExchangeFlag,

                KernelId == null ? null : Convert.ToBase64String
                (
                    KernelId
                ),

                KernelVersion,

                TrxMode
            );
        }
    }
}
