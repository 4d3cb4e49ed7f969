/*
 * Holds the contactless configuration options, each property with its own XML name and validation
 * attributes. Every property ties its Mandatory code to the nested WhenKernel2 test, which reads
 * the container's parent. ParentContainer must therefore be set to a
 * TerminalContactlessApplicationConfigData before conditions are evaluated, and that parent's
 * kernel id decides the result. The nested ContactlessPanRetrievalData runs its own test, which
 * reaches back through this object to the same parent.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container
{
    [Ep2XmlItem(Name = "CtlessConfigOptions")]
    public class ContactlessConfigurationOptions : Ep2Container
    {
        /// <summary>
        /// Condition used by every property below. It is true only for a
        /// ContactlessConfigurationOptions whose direct parent is a
        /// TerminalContactlessApplicationConfigData and whose ContactlessKernelId reports
        /// IsKernel2.
        /// </summary>
        public class WhenKernel2 : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is ContactlessConfigurationOptions))
                {
                    // Returns false if the test is applied to any other container type. The cast
                    // on the last line depends on the parent check below.
                    return false;
                }
                var invokingClass = instance.ParentContainer;
                // `is` is false for null, so an instance not yet linked to a parent yields false
                // instead of throwing. In that case none of the fields is treated as required.
                if (!(invokingClass is TerminalContactlessApplicationConfigData))
                {
                    return false;
                }
                return ((TerminalContactlessApplicationConfigData)invokingClass).ContactlessKernelId.IsKernel2();
            }
        }

        /// <summary>
        /// MaxLength(1) allows at most one byte. A null array passes MaxLength, so whether a value
        /// must be present comes only from the condition code; the same holds for the other
        /// one-byte arrays here.
        /// </summary>
        [MaxLength(1)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessChipCVMCapCVMReq")]
        public byte[] ContactlessChipCvmCapCvmReq { get; set; }

        [MaxLength(1)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessChipCVMCapNoCVMReq")]
        public byte[] ContactlessChipCvmCapNoCvmReq { get; set; }

        /// <summary>
        /// Range accepts null, so these nullable flags are checked only when set. For example, 2
        /// fails Range(0, 1), while 1 or null passes.
        /// </summary>
        [Range(0, 1)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessDataExchangeFlag")]
        public short? ContactlessDataExchangeFlag { get; set; }

        [Range(0, 3)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessDataStorageFlag")]
        public short? ContactlessDataStorageFlag { get; set; }

        [MaxLength(1)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessMagCVMCapCVMReq")]
        public byte[] ContactlessMagCvmCapCvmReq { get; set; }

        [MaxLength(1)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessMagCVMCapNoCVMReq")]
        public byte[] ContactlessMagCvmCapNoCvmReq { get; set; }

        /// <summary>
        /// The bound 9999 is well below short's maximum of 32767, so any in-range value fits the
        /// property type.
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessMaxTimeTornTrx")]
        public short? ContactlessMaxTimeTornTrx { get; set; }

        [Range(0, 99)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessMaxNoTornTrx")]
        public short? ContactlessMaxNoTornTrx { get; set; }

        [Range(0, 3)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessOffBalanceFlag")]
        public short? ContactlessOffBalanceFlag { get; set; }

        [Range(0, 1)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessOnDeviceCVMFlag")]
        public short? ContactlessOnDeviceCvmFlag { get; set; }

        /// <summary>
        /// The nested object carries ValidateEp2Container and has no XML name attribute on this
        /// property. Its own WhenKernel2 requires this object as its parent and a
        /// TerminalContactlessApplicationConfigData as its grandparent.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        public ContactlessPanRetrievalData ContactlessPanRetrievalData { get; set; }

        [MaxLength(1)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessSecCap")]
        public byte[] ContactlessSecCap { get; set; }

        [Range(0, 1)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessTornFlag")]
        public short? ContactlessTornFlag { get; set; }

        [Range(0, 2)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessTrxMode")]
        public short? ContactlessTrxMode { get; set; }

    }
}
