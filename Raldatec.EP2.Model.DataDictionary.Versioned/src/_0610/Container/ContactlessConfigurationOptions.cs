using System.ComponentModel.DataAnnotations;
using System.Linq;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container
{
    /// <summary>
    /// Configuration options for kernel.
    /// </summary>
    /// <seealso cref="Raldatec.EP2.Model.DataDictionary.Versioned.Common.Ep2Container" />
    [Ep2XmlItem(Name = "CtlessConfigOptions")]
    public class ContactlessConfigurationOptions : Ep2Container
    {
        /// <summary>
        /// Gets or sets the contactless chip CVM cap CVM required.
        /// </summary>
        /// <value>
        /// The contactless chip CVM cap CVM required.
        /// </value>
        [MaxLength(1)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessChipCVMCapCVMReq")]
        public byte[] ContactlessChipCvmCapCvmReq { get; set; }

        /// <summary>
        /// Gets or sets the contactless chip CVM cap no CVM required.
        /// </summary>
        /// <value>
        /// The contactless chip CVM cap no CVM required.
        /// </value>
        [MaxLength(1)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessChipCVMCapNoCVMReq")]
        public byte[] ContactlessChipCvmCapNoCvmReq { get; set; }

        /// <summary>
        /// Gets or sets the contactless data exchange flag.
        /// </summary>
        /// <value>
        /// The contactless data exchange flag.
        /// </value>
        [Range(0, 1)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessDataExchangeFlag")]
        public short? ContactlessDataExchangeFlag { get; set; }

        /// <summary>
        /// Gets or sets the contactless data storage flag.
        /// </summary>
        /// <value>
        /// The contactless data storage flag.
        /// </value>
        [Range(0, 3)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessDataStorageFlag")]
        public short? ContactlessDataStorageFlag { get; set; }

        /// <summary>
        /// Gets or sets the contactless magnetic CVM cap CVM required.
        /// </summary>
        /// <value>
        /// The contactless magnetic CVM cap CVM required.
        /// </value>
        [MaxLength(1)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessMagCVMCapCVMReq")]
        public byte[] ContactlessMagCvmCapCvmReq { get; set; }

        /// <summary>
        /// Gets or sets the contactless magnetic CVM cap no CVM required.
        /// </summary>
        /// <value>
        /// The contactless magnetic CVM cap no CVM required.
        /// </value>
        [MaxLength(1)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessMagCVMCapNoCVMReq")]
        public byte[] ContactlessMagCvmCapNoCvmReq { get; set; }

        /// <summary>
        /// Gets or sets the contactless maximum time torn trx.
        /// </summary>
        /// <value>
        /// The contactless maximum time torn trx.
        /// </value>
        [Range(0, 9999)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessMaxTimeTornTrx")]
        public short? ContactlessMaxTimeTornTrx { get; set; }

        /// <summary>
        /// Gets or sets the contactless maximum no torn trx.
        /// </summary>
        /// <value>
        /// The contactless maximum no torn trx.
        /// </value>
        [Range(0, 99)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessMaxNoTornTrx")]
        public short? ContactlessMaxNoTornTrx { get; set; }

        /// <summary>
        /// Gets or sets the contactless off balance flag.
        /// </summary>
        /// <value>
        /// The contactless off balance flag.
        /// </value>
        [Range(0, 3)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessOffBalanceFlag")]
        public short? ContactlessOffBalanceFlag { get; set; }

        /// <summary>
        /// Gets or sets the contactless on device CVM flag.
        /// </summary>
        /// <value>
        /// The contactless on device CVM flag.
        /// </value>
        [Range(0, 1)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessOnDeviceCVMFlag")]
        public short? ContactlessOnDeviceCvmFlag { get; set; }

        /// <summary>
        /// Gets or sets the contactless sec cap.
        /// </summary>
        /// <value>
        /// The contactless sec cap.
        /// </value>
        [MaxLength(1)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessSecCap")]
        public byte[] ContactlessSecCap { get; set; }

        /// <summary>
        /// Gets or sets the contactless torn flag.
        /// </summary>
        /// <value>
        /// The contactless torn flag.
        /// </value>
        [Range(0, 1)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessTornFlag")]
        public short? ContactlessTornFlag { get; set; }

        /// <summary>
        /// Gets or sets the contactless TRX mode.
        /// </summary>
        /// <value>
        /// The contactless TRX mode.
        /// </value>
        [Range(0, 2)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessTrxMode")]
        public short? ContactlessTrxMode { get; set; }

        /// <summary>
        /// Condition that makes every field of this container mandatory only when it sits under a
        /// contactless application configuration whose kernel identifier is kernel 2. For any other
        /// placement the condition does not apply, so these fields fall back to whatever the
        /// condition attribute does when its condition is false.
        /// </summary>
        public class WhenKernel2 : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// Decides per instance, not per type, because the answer depends on where the
            /// container sits in the tree at validation time.
            /// </summary>
            public bool DoesApply(Ep2Container instance)
            {
                // The same condition object could be asked about a container of another type; it
                // never applies to those.
                if (!(instance is ContactlessConfigurationOptions))
                {
                    return false;
                }

                // The rule rests entirely on the parent, so a container that has not been attached
                // yet (or is attached elsewhere) is judged by this parent link as it stands when
                // validation runs.
                var parent = instance.ParentContainer;

                // A missing parent or a parent of another type also lands here, so a detached
                // options block is never treated as kernel 2.
                if (!(parent is TerminalContactlessApplicationConfigData))
                {
                    return false;
                }

                // The cast cannot fail here because the type test above has already passed.
                // Changing the parent's kernel identifier later changes whether these fields are
                // required.
                return ((TerminalContactlessApplicationConfigData) parent).ContactlessKernelId.IsKernel2();
            }
        }
    }
}
