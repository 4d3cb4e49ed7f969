using System.ComponentModel.DataAnnotations;

using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

#pragma warning disable 618

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container
{
    /**
     * <summary>Contactless Configuration Option</summary>
     */
    [Ep2XmlItem(Name = "CtlessConfigOptions")]
    public class ContactlessConfigurationOptions : Ep2Container
    {
        /**
         * <summary>Terminal Data Management Sub Set (PPPP)</summary>
         */
        [ValidateEp2Container]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        public ContactlessPanRetrievalData ContactlessPanRetrievalData { get; set; }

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
         * <summary>Tag ‘DF81 0F’ Contactless Data Storage Flag (FPPP)</summary>
         */
        [Ep2XmlItem(Name = "CtlessDataStorageFlag")]
        [Range(0, 3)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        public short? ContactlessDataStorageFlag { get; set; }

        /**
         * <summary>Tag ‘DF81 10’ Contactless Data Exchange Flag (FPPP)</summary>
         */
        [Ep2XmlItem(Name = "CtlessDataExchangeFlag")]
        [Range(0, 1)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        public short? ContactlessDataExchangeFlag { get; set; }

        /**
         * <summary>Tag ‘DF81 13’ Contactless On-Device CVM Support Flag (FPPP)</summary>
         */
        [Ep2XmlItem(Name = "CtlessOnDeviceCVMFlag")]
        [Range(0, 1)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        public short? ContactlessOnDeviceCvmFlag { get; set; }

        /**
         * <summary>Tag ‘DF81 12’ Contactless Torn Transaction Timeout Value (FPPP)</summary>
         */
        [Ep2XmlItem(Name = "CtlessMaxTimeTornTrx")]
        [Range(0, 9999)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        public short? ContactlessMaxTimeTornTrx { get; set; }

        /**
         * <summary>Tag ‘DF81 11’ Contactless Maximum Number of Torn Transaction Log Entries (FPPP)</summary>
         */
        [Ep2XmlItem(Name = "CtlessMaxNoTornTrx")]
        [Range(0, 99)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        public short? ContactlessMaxNoTornTrx { get; set; }

        /**
         * <summary>Tag ‘DF81 16’ Contactless OffBalance Support Flag (FPPP)</summary>
         */
        [Ep2XmlItem(Name = "CtlessOffBalanceFlag")]
        [Range(0, 3)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        public short? ContactlessOffBalanceFlag { get; set; }

        /**
         * <summary>Tag ‘DF81 14’ Contactless Torn Transaction Flag (FPPP)</summary>
         */
        [Ep2XmlItem(Name = "CtlessTornFlag")]
        [Range(0, 1)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        public short? ContactlessTornFlag { get; set; }

        /**
         * <summary>Tag ‘DF81 17’ Contactless Security Capability (FPPP)</summary>
         */
        [Ep2XmlItem(Name = "CtlessSecCap")]
        [MaxLength(1)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        public byte[] ContactlessSecCap { get; set; }

        /**
         * <summary>Tag ‘DF81 11’ Contactless Terminal Risk Management Data (FPPP)</summary>
         */
        [Ep2XmlItem(Name = "CtlessTrmRiskMgmtData")]
        [MaxLength(8)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        public byte[] ContactlessTerminalRiskManagementData { get; set; }

        /**
         * <summary>Tag ‘DF81 29’ Contactless POS Transaction Environment (FPPPP)</summary>
         */
        [Ep2XmlItem(Name = "CtlessTrxMode")]
        [Range(0, 2)]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        public short? ContactlessTrxMode { get; set; }

        /**
         * <summary>Class to determine if Kernel equals Kernel 2</summary>
         */
        public class WhenKernel2 : Ep2ConditionCodeAttribute.IWhen
        {
            /// <inheritdoc/>
            public bool DoesApply(Ep2Container instance)
            {
                // The type test comes first so that this rule only ever answers for
                // ContactlessConfigurationOptions; attached to any other container it returns
                // false and the Kernel 2 mandatory fields stay unenforced there.
                if (!(instance is ContactlessConfigurationOptions)) return false;
                // The kernel is not known from this container's own data. It is read from the
                // enclosing TerminalContactlessApplicationConfigData, so the options must be
                // attached to that parent before validation runs.
                Ep2Container parent = instance.ParentContainer;
                // A missing parent, or a parent of any other type, yields false. An options
                // container that is detached or nested elsewhere then has none of its Kernel 2
                // fields treated as mandatory.
                if (!(parent is TerminalContactlessApplicationConfigData)) return false;
                // Every property here marked with WhenKernel2 becomes mandatory only when the
                // parent's ContactlessKernelId passes IsKernel2. Changing this test changes which
                // fields validation demands for all of them at once.
                return ((TerminalContactlessApplicationConfigData) parent).ContactlessKernelId.IsKernel2();
            }
        }
    }
}
