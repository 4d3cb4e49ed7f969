namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container
{
    using System.ComponentModel.DataAnnotations;

    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

    /// <summary>
    /// The Terminal On-Address Check function facilitates the selective replacement/removal of loaded terminal application configurations
    /// (EMV kernels) during a terminal download. With this function it is possible to remove loaded configurations for a specific AID, for
    /// multiple AIDs, for an application type group (for example, all MasterCard), or for all.
    /// </summary>
    [Ep2XmlItem(Name = "remcfgdata")]
    public class RemoveConfigData : Common.Ep2Container
    {
        /// <summary>
        /// Acquirer ID as given by the EP2/Reconciliation and Clearing subsystem.
        /// </summary>
        [Range(0d, 99999999999d)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AcqID")]
        public long? AcquirerId { get; set; }

        /// <summary>
        /// AIDs for which to remove the loaded Terminal Configurations. 
        /// Shall be supplied when RID is not present and TCInv[16] indicates that the terminal knows AIDs. 
        /// Data is in ISO/IEC 8825-1 Basic Encoding Rules Encoding (8-bit data).
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }

        /// <summary>
        /// RIDs for which to remove the loaded Terminal Configurations. 
        /// Shall be supplied when AID is not present and TCInv[16] indicates that the terminal knows AIDs. 
        /// Data is in ISO/IEC 8825-1 Basic Encoding Rules Encoding (8-bit data).
        /// </summary>
        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "RID")]
        public byte[] Rid { get; set; }
    }
}
