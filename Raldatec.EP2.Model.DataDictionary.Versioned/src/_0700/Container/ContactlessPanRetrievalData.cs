/*
 * Models the CtlessPANRetrieval container: four one-byte CVM capability arrays, three Terminal
 * Action Codes of exactly five bytes, and an optional list of terminal contactless limits. Each
 * field except that list is Mandatory only through the nested WhenKernel2 check. That check reads
 * the kernel ID two levels up, in the TerminalContactlessApplicationConfigData that owns the
 * ContactlessConfigurationOptions holding this block. ParentContainer links must therefore be set
 * before the check runs, or it reports false.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using AutoMapper;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container
{
    /// <summary>
    /// The CVM capability child elements below use the same XML names as the matching fields of
    /// ContactlessConfigurationOptions.
    /// </summary>
    [Ep2XmlItem(Name = "CtlessPANRetrieval")]
    public class ContactlessPanRetrievalData : Ep2Container
    {
        /// <summary>
        /// Contactless CVM Capability - CVM Required
        /// </summary>
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [MaxLength(1)]
        [Ep2XmlItem(Name = "CtlessChipCVMCapCVMReq")]
        public byte[] ContactlessChipCvmCapCvmReq { get; set; }

        /// <summary>
        /// Contactless CVM Capability - No CVM Required
        /// </summary>
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [MaxLength(1)]
        [Ep2XmlItem(Name = "CtlessChipCVMCapNoCVMReq")]
        public byte[] ContactlessChipCvmCapNoCvmReq { get; set; }

        /// <summary>
        /// Contactless CVM Capability - CVM Required -- MAG Stripe
        /// </summary>
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [MaxLength(1)]
        [Ep2XmlItem(Name = "CtlessMagCVMCapCVMReq")]
        public byte[] ContactlessMagCvmCapCvmReq { get; set; }

        /// <summary>
        /// Contactless CVM Capability - No CVM Required -- Mag Stripe
        /// </summary>
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [MaxLength(1)]
        [Ep2XmlItem(Name = "CtlessMagCVMCapNoCVMReq")]
        public byte[] ContactlessMagCvmCapNoCvmReq { get; set; }

        /// <summary>
        /// Terminal Contactless Limits. List of limits per application currency and index.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlEp2ContainerListItem(Name = "SetTrmCtlessLim", ListItemXmlName = "TrmCtlessLimCurr")]
        [ValidateEp2Container]
        public List<TerminalContactlessLimit> TerminalContactlessLimits { get; set; }

        /// <summary>
        /// Byte[5] – the default Terminal Action Code.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [MinLength(5)]
        [MaxLength(5)]
        [Ep2XmlItem(Name = "TACDef")]
        public byte[] TerminalActionCodeDefault { get; set; }

        /// <summary>
        /// Byte[5] – the denial Terminal Action Code.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [MinLength(5)]
        [MaxLength(5)]
        [Ep2XmlItem(Name = "TACDen")]
        public byte[] TerminalActionCodeDenial { get; set; }

        /// <summary>
        /// Byte[5] – the online Terminal Action Code.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [MinLength(5)]
        [MaxLength(5)]
        [Ep2XmlItem(Name = "TACOnl")]
        public byte[] TerminalActionCodeOnline { get; set; }

        /// <summary>
        /// Condition behind the Mandatory codes above. It is true only for the nesting
        /// TerminalContactlessApplicationConfigData, then ContactlessConfigurationOptions, then
        /// this type, with a kernel-2 ID.
        /// </summary>
        public class WhenKernel2 : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                // A null instance or any other container type fails this pattern and yields false.
                if (!(instance is ContactlessPanRetrievalData ct))
                {
                    return false;
                }

                var parent = instance.ParentContainer;
                // A block attached anywhere other than under ContactlessConfigurationOptions, or
                // with no parent yet, counts as not kernel 2.
                if (!(parent is ContactlessConfigurationOptions cc))
                {
                    return false;
                }

                // cc is non-null after the pattern match, so reading its ParentContainer cannot
                // throw.
                var grandParent = cc.ParentContainer;
                // Tested by type only; the cast on the return line cannot fail because this branch
                // has already rejected every other type.
                if (!(grandParent is TerminalContactlessApplicationConfigData))
                {
                    return false;
                }

                // The result rests only on the grandparent's ContactlessKernelId. The same field
                // values are held to the Mandatory codes under a kernel-2 application config, and
                // not under a config for another kernel.
                return ((TerminalContactlessApplicationConfigData)grandParent).ContactlessKernelId.IsKernel2();
            }
        }
    }
}
