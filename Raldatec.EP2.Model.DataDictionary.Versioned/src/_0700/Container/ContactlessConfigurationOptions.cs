using System;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using AutoMapper;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container
{
    /// <summary>
    /// Container for kernel-specific contactless options. Nearly every member is mandatory only
    /// while WhenKernel2 holds, so the same instance may validate differently depending on where it
    /// sits in the tree.
    /// </summary>
    [Ep2XmlItem(Name = "CtlessConfigOptions")]
    public class ContactlessConfigurationOptions : Ep2Container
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
        /// If present and set to 1, POS and chip must engage in the data exchange
        /// phase of the transaction.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 1)]
        [Ep2XmlItem(Name = "CtlessDataExchangeFlag")]
        public Int16? ContactlessDataExchangeFlag { get; set; }

        /// <summary>
        /// If present and set, POS must store data in card
        /// </summary>
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 3)]
        [Ep2XmlItem(Name = "CtlessDataStorageFlag")]
        public Int16? ContactlessDataStorageFlag { get; set; }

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
        /// Time in ms
        /// </summary>
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 9999)]
        [Ep2XmlItem(Name = "CtlessMaxTimeTornTrx")]
        public Int16? ContactlessMaxTimeTornTrx { get; set; }

        /// <summary>
        /// Value ranging from 0 to 99
        /// </summary>
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 99)]
        [Ep2XmlItem(Name = "CtlessMaxNoTornTrx")]
        public Int16? ContactlessMaxNoTornTrx { get; set; }

        /// <summary>
        /// If present and non-zero, POS and Chip may engage in the offline on-balance enquiry phase
        /// </summary>
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 3)]
        [Ep2XmlItem(Name = "CtlessOffBalanceFlag")]
        public Int16? ContactlessOffBalanceFlag { get; set; }

        /// <summary>
        /// Present and set to 1, ODCVM validation must be performed when the device doesn’t return a CVM
        /// </summary>
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 1)]
        [Ep2XmlItem(Name = "CtlessOnDeviceCVMFlag")]
        public Int16? ContactlessOnDeviceCvmFlag { get; set; }

        /// <summary>
        /// This nested container has no XML name of its own here; its element name comes from the
        /// Ep2XmlItem on the ContactlessPanRetrievalData class. ValidateEp2Container makes its own
        /// members be validated as well.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [ValidateEp2Container]
        public ContactlessPanRetrievalData ContactlessPanRetrievalData { get; set; }

        /// <summary>
        /// Contactless terminal risk management data
        /// </summary>
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [MaxLength(8)]
        [Ep2XmlItem(Name = "CtlessTrmRiskMgmtData")]
        public byte[] ContactlessTerminalRiskManagementData { get; set; }

        /// <summary>
        /// The security capability is bitmap causing the availability of
        /// security and integrity services when the content is part of the
        /// authentication data.
        /// </summary>
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [MaxLength(1)]
        [Ep2XmlItem(Name = "CtlessSecCap")]
        public byte[] ContactlessSecCap { get; set; }

        /// <summary>
        /// Client and Server
        /// If present and set to 1, POS and chip will attempt to identify and recovery from torn 
        /// transactions according to the Torn Transaction protection established by kernel
        /// </summary>
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 1)]
        [Ep2XmlItem(Name = "CtlessTornFlag")]
        public Int16? ContactlessTornFlag { get; set; }

        /// <summary>
        /// Contactless Transaction Mode
        /// </summary>
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Range(0, 2)]
        [Ep2XmlItem(Name = "CtlessTrxMode")]
        public Int16? ContactlessTrxMode { get; set; }

        /// <summary>
        /// Condition used by the mandatory rules above. It reads the kernel from the parent
        /// application config, not from this container, so it depends on ParentContainer being set
        /// before validation runs.
        /// </summary>
        public class WhenKernel2 : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                // Any other container type never gets the kernel 2 rules, so members marked with
                // this condition fall back to not applying.
                if (!(instance is ContactlessConfigurationOptions ct))
                {
                    return false;
                }

                // A detached instance, or one placed under a different parent type, yields false.
                // Its kernel 2 fields are then not enforced as mandatory.
                var parentContainer = ct.ParentContainer;
                if (!(parentContainer is TerminalContactlessApplicationConfigData parent))
                {
                    return false;
                }

                // Only this kernel check decides the outcome once the parent type matches.
                return parent.ContactlessKernelId.IsKernel2();
            }
        }
    }
}
