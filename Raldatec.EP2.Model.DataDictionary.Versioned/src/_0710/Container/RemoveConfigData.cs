namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container
{
    using System.ComponentModel.DataAnnotations;

    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

    /// <summary>
    /// Removing config data request.
    /// </summary>
    [Ep2XmlItem(Name = "remcfgdata")]
    public class RemoveConfigData : Ep2Container
    {
        /// <summary>
        /// The acquirer's identity.
        /// </summary> 
        [Ep2XmlItem(Name = "AcqID")]
        [Range(0, 99999999999L)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public long? AcquirerId { get; set; }

        /// <summary>
        /// The aid.
        /// </summary>
        [Ep2XmlItem(Name = "AID")]
        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public byte[] Aid { get; set; }
    }
}
