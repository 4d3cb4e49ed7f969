/*
 * Defines the PAN retrieval element under the contactless configuration options: four one-byte CVM
 * capability arrays, three action codes of exactly five bytes and an optional list of limit
 * containers. Its WhenKernel2 check mirrors the cashback one. It climbs from this container to
 * ContactlessConfigurationOptions and then to TerminalContactlessApplicationConfigData before
 * reading the kernel id. Every field except the limit list pairs that check with Mandatory.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container
{
    [Ep2XmlItem(Name = "CtlessPANRetrieval")]
    public class ContactlessPanRetrievalData : Ep2Container
    {
        #region When

        public class WhenKernel2 : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// Each step guards the next. If the parent is not ContactlessConfigurationOptions, the
            /// grandparent is never read, and a null at either level fails its is test and returns
            /// false.
            /// </summary>
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is ContactlessPanRetrievalData))
                {
                    return false;
                }
                
                var parentContainer = instance.ParentContainer;

                if (!(parentContainer is ContactlessConfigurationOptions))
                {
                    return false;
                }

                var configOptionsParentContainer = parentContainer.ParentContainer;
                
                if (!(configOptionsParentContainer is TerminalContactlessApplicationConfigData))
                {
                    return false;
                }

                var container = configOptionsParentContainer as TerminalContactlessApplicationConfigData;

                return container.ContactlessKernelId.IsKernel2();
            }
        }

        #endregion When

        #region Properties

        /// <summary>
        /// These CVM capability names repeat those on ContactlessConfigurationOptions. The two sets
        /// are nonetheless separate properties that hold separate values on each container.
        /// </summary>
        [MaxLength(1)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessChipCVMCapCVMReq")]
        public byte[] ContactlessChipCvmCapCvmReq { get; set; }

        [MaxLength(1)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessChipCVMCapNoCVMReq")]
        public byte[] ContactlessChipCvmCapNoCvmReq { get; set; }

        [MaxLength(1)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessMagCVMCapCVMReq")]
        public byte[] ContactlessMagCvmCapCvmReq { get; set; }

        [MaxLength(1)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessMagCVMCapNoCVMReq")]
        public byte[] ContactlessMagCvmCapNoCvmReq { get; set; }

        /// <summary>
        /// The list is written under a SetTrmCtlessLim element with one TrmCtlessLimCurr element
        /// per entry. It is Optional for every kernel, and each entry is marked
        /// ValidateEp2Container.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        [Ep2XmlEp2ContainerListItem(Name = "SetTrmCtlessLim", ListItemXmlName = "TrmCtlessLimCurr")]
        public List<TerminalContactlessLimit> TerminalContactlessLimits { get; set; }

        /// <summary>
        /// Setting MinLength and MaxLength both to 5 requires exactly five bytes.
        /// </summary>
        [MinLength(5)]
        [MaxLength(5)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TACDef")]
        public byte[] TerminalActionCodeDefault { get; set; }

        [MinLength(5)]
        [MaxLength(5)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TACDen")]
        public byte[] TerminalActionCodeDenial { get; set; }

        [MinLength(5)]
        [MaxLength(5)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TACOnl")]
        public byte[] TerminalActionCodeOnline { get; set; }

        #endregion Properties
    }
}
