/*
 * Models the contactless PAN retrieval element: four one-byte CVM capability fields, three
 * five-byte terminal action codes and an optional list of terminal contactless limits. Every field
 * except the list names the nested WhenKernel2 predicate. That predicate walks from this instance
 * to its ContactlessConfigurationOptions parent and on to a
 * TerminalContactlessApplicationConfigData grandparent, returning that grandparent's kernel check.
 * The field names repeat those on ContactlessConfigurationOptions, so the same XML item names
 * appear at two levels of the tree.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container
{
    [Ep2XmlItem(Name = "CtlessPANRetrieval")]
    public class ContactlessPanRetrievalData : Ep2Container
    {
        [MaxLength(1)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "CtlessChipCVMCapCVMReq")]
        public byte[] ContactlessChipCvmCapCvmReq { get; set; }

        [MaxLength(1)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "CtlessChipCVMCapNoCVMReq")]
        public byte[] ContactlessChipCvmCapNoCvmReq { get; set; }

        [MaxLength(1)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "CtlessMagCVMCapCVMReq")]
        public byte[] ContactlessMagCvmCapCvmReq { get; set; }

        [MaxLength(1)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "CtlessMagCVMCapNoCVMReq")]
        public byte[] ContactlessMagCvmCapNoCvmReq { get; set; }

        /// <summary>
        /// The limits list is optional for any kernel; its attribute names a wrapping element and a
        /// per-item element name, and ValidateEp2Container marks the items for container
        /// validation.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, deviation:Deviations.None)]
        [Ep2XmlEp2ContainerListItem(Name = "SetTrmCtlessLim", ListItemXmlName = "TrmCtlessLimCurr")]
        public List<TerminalContactlessLimit> TerminalContactlessLimits { get; set; }

        /// <summary>
        /// Five as both minimum and maximum means a present value must be exactly five bytes; a
        /// four-byte array fails MinLength.
        /// </summary>
        [MinLength(5)]
        [MaxLength(5)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TACDef")]
        public byte[] TerminalActionCodeDefault { get; set; }

        [MinLength(5)]
        [MaxLength(5)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TACDen")]
        public byte[] TerminalActionCodeDenial { get; set; }

        [MinLength(5)]
        [MaxLength(5)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "TACOnl")]
        public byte[] TerminalActionCodeOnline { get; set; }

        public class WhenKernel2 : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is ContactlessPanRetrievalData))
                    return false;

                Ep2Container container = instance.ParentContainer;
                if (!(container is ContactlessConfigurationOptions))
                    return false;

                // The parent was checked non-null above, so reading its ParentContainer cannot
                // fail; a null grandparent simply returns false.
                Ep2Container grandParent = container.ParentContainer;
                if (!(grandParent is TerminalContactlessApplicationConfigData))
                    return false;

                return ((TerminalContactlessApplicationConfigData)grandParent).ContactlessKernelId.IsKernel2();
            }
        }
    }
}
