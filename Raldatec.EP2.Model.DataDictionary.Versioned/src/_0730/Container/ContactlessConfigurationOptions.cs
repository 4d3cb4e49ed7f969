/*
 * Models the contactless configuration options element: one-byte capability fields, small integer
 * flags, an eight-byte risk-management field and two child containers. Nearly every field names
 * the nested WhenKernel2 predicate as its mandatory condition. That predicate looks one level up,
 * to a TerminalContactlessApplicationConfigData parent, and answers from its kernel id. The
 * predicates in ContactlessCashbackData and ContactlessPanRetrievalData reach that same
 * grandparent through an instance of this class, so one ContactlessKernelId value drives the
 * kernel check for the whole subtree.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container
{
    [Ep2XmlItem(Name = "CtlessConfigOptions")]
    public class ContactlessConfigurationOptions : Ep2Container
    {
        /// <summary>
        /// MaxLength(1) caps the array at one byte but sets no minimum, so an empty array passes
        /// this attribute.
        /// </summary>
        [MaxLength(1)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "CtlessChipCVMCapCVMReq")]
        public byte[] ContactlessChipCvmCapCvmReq { get; set; }

        /// <summary>
        /// The cashback child is optional regardless of kernel; ValidateEp2Container marks it for
        /// validation as a container, and its own fields carry their own kernel check.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, deviation:Deviations.None)]
        [Ep2XmlItem(Name = "CtlessCBData")]
        public ContactlessCashbackData ContactlessCashbackData { get; set; }

        [MaxLength(1)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "CtlessChipCVMCapNoCVMReq")]
        public byte[] ContactlessChipCvmCapNoCvmReq { get; set; }

        /// <summary>
        /// The flags are nullable so an absent value can be expressed; RangeAttribute treats null
        /// as valid, leaving presence to the condition code, while a value of 2 here falls outside
        /// 0 to 1.
        /// </summary>
        [Range(0,1)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "CtlessDataExchangeFlag")]
        public short? ContactlessDataExchangeFlag { get; set; }

        [Range(0,3)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "CtlessDataStorageFlag")]
        public short? ContactlessDataStorageFlag { get; set; }

        [MaxLength(1)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "CtlessMagCVMCapCVMReq")]
        public byte[] ContactlessMagCvmCapCvmReq { get; set; }

        [MaxLength(1)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "CtlessMagCVMCapNoCVMReq")]
        public byte[] ContactlessMagCvmCapNoCvmReq { get; set; }

        /// <summary>
        /// The range of 0 to 9999 fits within short, whose maximum is 32767.
        /// </summary>
        [Range(0,9999)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "CtlessMaxTimeTornTrx")]
        public short? ContactlessMaxTimeTornTrx { get; set; }

        [Range(0,99)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "CtlessMaxNoTornTrx")]
        public short? ContactlessMaxNoTornTrx { get; set; }

        [Range(0,3)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "CtlessOffBalanceFlag")]
        public short? ContactlessOffBalanceFlag { get; set; }

        [Range(0,1)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "CtlessOnDeviceCVMFlag")]
        public short? ContactlessOnDeviceCvmFlag { get; set; }

        [ValidateEp2Container]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory)]
        public ContactlessPanRetrievalData ContactlessPanRetrievalData { get; set; }

        [MaxLength(1)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "CtlessSecCap")]
        public byte[] ContactlessSecCap { get; set; }

        /// <summary>
        /// Up to eight bytes, the widest byte field in this class.
        /// </summary>
        [MaxLength(8)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "CtlessTrmRiskMgmtData")]
        public byte[] ContactlessTerminalRiskManagementData { get; set; }

        [Range(0,1)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "CtlessTornFlag")]
        public short? ContactlessTornFlag { get; set; }

        [Range(0,2)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory)]
        [Ep2XmlItem(Name = "CtlessTrxMode")]
        public short? ContactlessTrxMode { get; set; }

        public class WhenKernel2 : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is ContactlessConfigurationOptions))
                    return false;

                // Only a direct TerminalContactlessApplicationConfigData parent counts; a null
                // parent or any other type returns false.
                Ep2Container container = instance.ParentContainer;
                if (!(container is TerminalContactlessApplicationConfigData))
                    return false;

                return ((TerminalContactlessApplicationConfigData)container).ContactlessKernelId.IsKernel2();
            }
        }
    }
}
