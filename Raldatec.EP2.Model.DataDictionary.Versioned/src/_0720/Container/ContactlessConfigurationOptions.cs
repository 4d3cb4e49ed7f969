/*
 * Describes the contactless configuration options element: one-byte capability arrays, small
 * numeric flags and limits, and two nested containers. The nested WhenKernel2 check looks only at
 * the direct parent and reports whether that TerminalContactlessApplicationConfigData carries a
 * Kernel 2 id. Every property except ContactlessCashbackData pairs this check with Mandatory, and
 * both child containers are marked ValidateEp2Container.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container
{
    [Ep2XmlItem(Name = "CtlessConfigOptions")]
    public class ContactlessConfigurationOptions : Ep2Container
    {
        #region When

        public class WhenKernel2 : Ep2ConditionCodeAttribute.IWhen
        {
            /// <summary>
            /// A null instance or a missing parent fails the is tests and gives false. The as cast
            /// runs only after the parent test has passed, so it cannot yield null, and the kernel
            /// id read never touches a null container.
            /// </summary>
            public bool DoesApply(Ep2Container instance)
            {
                if (!(instance is ContactlessConfigurationOptions))
                {
                    return false;
                }

                var parentContainer = instance.ParentContainer;

                if (!(parentContainer is TerminalContactlessApplicationConfigData))
                {
                    return false;
                }

                var container = parentContainer as TerminalContactlessApplicationConfigData;

                return container.ContactlessKernelId.IsKernel2();
            }
        }

        #endregion When

        #region Properties

        /// <summary>
        /// MaxLength(1) caps the array at one byte but sets no lower bound, so an empty array also
        /// passes.
        /// </summary>
        [MaxLength(1)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessChipCVMCapCVMReq")]
        public byte[] ContactlessChipCvmCapCvmReq { get; set; }

        /// <summary>
        /// The cashback data is Optional whatever the kernel. Its own properties become Mandatory
        /// through its own WhenKernel2, which expects this class as the direct parent.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        [Ep2XmlItem(Name = "CtlessCBData")]
        public ContactlessCashbackData ContactlessCashbackData { get; set; }

        [MaxLength(1)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessChipCVMCapNoCVMReq")]
        public byte[] ContactlessChipCvmCapNoCvmReq { get; set; }

        /// <summary>
        /// Range checks on nullable shorts accept null, so a missing flag is left to the Mandatory
        /// condition. A value of 2 here fails validation.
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
        /// The limits differ per field: time goes up to 9999 and the count up to 99. Both fit
        /// within a short, whose maximum is 32767.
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
        /// This container is Mandatory under Kernel 2, the same as the scalar fields. Its inner
        /// fields are checked against its own WhenKernel2, which looks two levels up.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [ValidateEp2Container]
        public ContactlessPanRetrievalData ContactlessPanRetrievalData { get; set; }

        [MaxLength(1)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessSecCap")]
        public byte[] ContactlessSecCap { get; set; }

        /// <summary>
        /// Allows up to eight bytes, and a shorter array also passes.
        /// </summary>
        [MaxLength(8)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessTrmRiskMgmtData")]
        public byte[] ContactlessTerminalRiskManagementData { get; set; }

        [Range(0, 1)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessTornFlag")]
        public short? ContactlessTornFlag { get; set; }

        [Range(0, 2)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessTrxMode")]
        public short? ContactlessTrxMode { get; set; }

        #endregion Properties
    }
}
