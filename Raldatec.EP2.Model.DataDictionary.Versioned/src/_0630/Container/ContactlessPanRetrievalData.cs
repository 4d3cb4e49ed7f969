using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

#pragma warning disable 618

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container
{
    /**
     * <summary>Contactless PAN Retrieval</summary>
     */
    [Ep2XmlItem(Name = "CtlessPANRetrieval")]
    public class ContactlessPanRetrievalData : Ep2Container
    {
        /**
         * <summary>Tag ‘DF81 06’ Contactless Chip CVM Capability – CVM Required (PPPP)</summary>
         */
        [Ep2XmlItem(Name = "CtlessChipCVMCapCVMReq")]
        [MaxLength(1)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        public byte[] ContactlessChipCvmCapCvmReq { get; set; }

        /**
         * <summary>Tag ‘DF81 08’ Contactless Chip CVM Capability – No CVM Required (PPPP)</summary>
         */
        [Ep2XmlItem(Name = "CtlessChipCVMCapNoCVMReq")]
        [MaxLength(1)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        public byte[] ContactlessChipCvmCapNoCvmReq { get; set; }

        /**
         * <summary>Tag ‘DF81 0A’ Contactless Magstripe CVM Capability – CVM Required (PPPP)</summary>
         */
        [Ep2XmlItem(Name = "CtlessMagCVMCapCVMReq")]
        [MaxLength(1)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        public byte[] ContactlessMagCvmCapCvmReq { get; set; }

        /**
         * <summary>Tag ‘DF81 0C’ Contactless Magstripe CVM Capability – No CVM Required (PPPP)</summary>
         */
        [Ep2XmlItem(Name = "CtlessMagCVMCapNoCVMReq")]
        [MaxLength(1)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        public byte[] ContactlessMagCvmCapNoCvmReq { get; set; }

        /**
         * <summary>Specific Terminal Contactless CVM Limit</summary>
         */
        [Ep2XmlEp2ContainerListItem(Name = "SetTrmCtlessLim", ListItemXmlName = "TrmCtlessLimCurr")]
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public List<TerminalContactlessLimit> TerminalContactlessLimits { get; set; }

        /**
         * <summary>Tag ‘DF81 1D’ Issuer Action Codes: Default (PPPP)</summary>
         */
        [Ep2XmlItem(Name = "TACDef")]
        [MinLength(5), MaxLength(5)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        public byte[] TerminalActionCodeDefault { get; set; }

        /**
         * <summary>Tag ‘DF81 1E’ Issuer Action Codes: Denial (PPPP)</summary>
         */
        [Ep2XmlItem(Name = "TACDen")]
        [MinLength(5), MaxLength(5)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        public byte[] TerminalActionCodeDenial { get; set; }

        /**
         * <summary>Tag ‘DF81 1F’ Issuer Action Codes: Online (PPPP)</summary>
         */
        [Ep2XmlItem(Name = "TACOnl")]
        [MinLength(5), MaxLength(5)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        public byte[] TerminalActionCodeOnline { get; set; }

        /**
         * <summary>Class to determine if Kernel equals Kernel 2</summary>
         */
        public class WhenKernel2 : Ep2ConditionCodeAttribute.IWhen
        {
            /// <inheritdoc/>
            public bool DoesApply(Ep2Container instance)
            {
                // This rule is a separate copy from the one in ContactlessConfigurationOptions and
                // only answers for ContactlessPanRetrievalData; any other instance gets false.
                if (!(instance is ContactlessPanRetrievalData)) return false;
                Ep2Container parent = instance.ParentContainer;
                // The kernel id sits two levels up. The PAN retrieval data must be nested inside
                // ContactlessConfigurationOptions, which in turn must be inside
                // TerminalContactlessApplicationConfigData. Any break in that chain returns false.
                if (!(parent is ContactlessConfigurationOptions)) return false;
                // The direct parent's type has already been confirmed above, so stepping up again
                // here reaches the grandparent that holds the kernel id.
                parent = parent.ParentContainer;
                if (!(parent is TerminalContactlessApplicationConfigData)) return false;
                // When this is true, the CVM capability bytes and the three five-byte action codes
                // become mandatory. TerminalContactlessLimits stays optional whatever the kernel.
                return ((TerminalContactlessApplicationConfigData) parent).ContactlessKernelId.IsKernel2();
            }
        }
    }
}
