/*
 * Declares the contactless configuration options container, all of whose settings are mandatory
 * only when the nested WhenKernel2 condition holds. The validator calls WhenKernel2.DoesApply with
 * this container, which looks at the parent container and its ContactlessKernelId. The requirement
 * therefore depends on ParentContainer being set before validation; a detached instance never
 * counts as kernel 2. Byte-array fields are limited to one byte by MaxLength, and the numeric
 * flags are nullable shorts bounded by Range.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container
{
    [Ep2XmlItem(Name = "CtlessConfigOptions")]
    public class ContactlessConfigurationOptions : Ep2Container
    {
        /// <summary>
        /// Each property pairs the Mandatory code with WhenKernel2, so it is required only when
        /// DoesApply returns true; being nullable, the short fields can stay null when the
        /// condition does not apply.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory)]
        [MaxLength(1)]
        [Ep2XmlItem(Name = "CtlessChipCVMCapCVMReq")]
        public byte[] ContactlessChipCvmCapCvmReq { get; set; }

        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory)]
        [MaxLength(1)]
        [Ep2XmlItem(Name = "CtlessChipCVMCapNoCVMReq")]
        public byte[] ContactlessChipCvmCapNoCvmReq { get; set; }

        /// <summary>
        /// Range(0, 1) limits the flag to the two values 0 and 1; a null value is not checked
        /// against the range.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory)]
        [Range(0, 1)]
        [Ep2XmlItem(Name = "CtlessDataExchangeFlag")]
        public short? ContactlessDataExchangeFlag { get; set; }

        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory)]
        [Range(0, 3)]
        [Ep2XmlItem(Name = "CtlessDataStorageFlag")]
        public short? ContactlessDataStorageFlag { get; set; }

        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory)]
        [MaxLength(1)]
        [Ep2XmlItem(Name = "CtlessMagCVMCapCVMReq")]
        public byte[] ContactlessMagCvmCapCvmReq { get; set; }

        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory)]
        [MaxLength(1)]
        [Ep2XmlItem(Name = "CtlessMagCVMCapNoCVMReq")]
        public byte[] ContactlessMagCvmCapNoCvmReq { get; set; }

        /// <summary>
        /// The upper bound 9999 fits easily within a short, whose maximum is 32767.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory)]
        [Range(0, 9999)]
        [Ep2XmlItem(Name = "CtlessMaxTimeTornTrx")]
        public short? ContactlessMaxTimeTornTrx { get; set; }

        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory)]
        [Range(0, 99)]
        [Ep2XmlItem(Name = "CtlessMaxNoTornTrx")]
        public short? ContactlessMaxNoTornTrx { get; set; }

        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory)]
        [Range(0, 3)]
        [Ep2XmlItem(Name = "CtlessOffBalanceFlag")]
        public short? ContactlessOffBalanceFlag { get; set; }

        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory)]
        [Range(0, 1)]
        [Ep2XmlItem(Name = "CtlessOnDeviceCVMFlag")]
        public short? ContactlessOnDeviceCvmFlag { get; set; }

        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory)]
        [MaxLength(1)]
        [Ep2XmlItem(Name = "CtlessSecCap")]
        public byte[] ContactlessSecCap { get; set; }

        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory)]
        [Range(0, 1)]
        [Ep2XmlItem(Name = "CtlessTornFlag")]
        public short? ContactlessTornFlag { get; set; }

        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory)]
        [Range(0, 2)]
        [Ep2XmlItem(Name = "CtlessTrxMode")]
        public short? ContactlessTrxMode { get; set; }

        #region Nested type: WhenKernel2

        /// <summary>
        /// Implements the IWhen hook from Ep2ConditionCodeAttribute, letting the condition depend
        /// on the container's place in the tree instead of only on its own values.
        /// </summary>
        public class WhenKernel2 : Ep2ConditionCodeAttribute.IWhen
        {
            #region IWhen Members

            /// <summary>
            /// The `as` cast yields null for a null instance or any other container type, so both
            /// cases return false.
            /// </summary>
            public bool DoesApply(Ep2Container instance)
            {
                var terminalContactlessApplicationConfigData = instance as ContactlessConfigurationOptions;
                if (terminalContactlessApplicationConfigData == null)
                {
                    return false;
                }

                // A missing parent, or a parent of any type other than
                // TerminalContactlessApplicationConfigData, makes the condition not apply.
                var parentContainer = terminalContactlessApplicationConfigData.ParentContainer;
                if(parentContainer == null || !(parentContainer is TerminalContactlessApplicationConfigData))
                {
                    return false;
                }

                // The direct cast cannot fail because the type check above already ran.
                return ((TerminalContactlessApplicationConfigData)parentContainer).ContactlessKernelId.IsKernel2();
            }

            #endregion
        }

        #endregion
    }
}
