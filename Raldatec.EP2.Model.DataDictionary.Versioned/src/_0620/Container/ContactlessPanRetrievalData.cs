/*
 * Holds the PAN retrieval settings: one-byte CVM capability values, an optional list of terminal
 * limits and three five-byte terminal action codes. Its WhenKernel2 walks two levels up, through a
 * parent ContactlessConfigurationOptions to a TerminalContactlessApplicationConfigData. Only that
 * grandparent's kernel id can make the conditional fields mandatory, so both ParentContainer links
 * must be set before evaluation.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container
{
    [Ep2XmlItem(Name = "CtlessPANRetrieval")]
    public class ContactlessPanRetrievalData : Ep2Container
    {
        /// <summary>
        /// This is a separate type from ContactlessConfigurationOptions.WhenKernel2. The
        /// typeof(WhenKernel2) arguments in this class resolve to this nested type.
        /// </summary>
        public class WhenKernel2 : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is ContactlessPanRetrievalData))
                {
                    return false;
                }

                var invokingClass = instance.ParentContainer;
                if (!(invokingClass is ContactlessConfigurationOptions))
                {
                    return false;
                }

                // A break anywhere in the chain, including a null parent or grandparent, returns
                // false rather than throwing, because `is` is false for null.
                var grandParent = invokingClass.ParentContainer;
                if (!(grandParent is TerminalContactlessApplicationConfigData))
                {
                    return false;
                }

                return ((TerminalContactlessApplicationConfigData) grandParent).ContactlessKernelId.IsKernel2();
            }
        }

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
        /// This is the only property not tied to WhenKernel2, so it stays Optional whatever the
        /// kernel. The attribute's arguments name SetTrmCtlessLim for the list and TrmCtlessLimCurr
        /// for each entry.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlEp2ContainerListItem(Name = "SetTrmCtlessLim", ListItemXmlName = "TrmCtlessLimCurr")]
        public List<TerminalContactlessLimit> TerminalContactlessLimits { get; set; }

        /// <summary>
        /// MinLength and MaxLength of 5 together demand exactly five bytes when set, so a 4- or
        /// 6-byte array fails. Null passes both checks, leaving presence to the condition code.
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
    }
}
