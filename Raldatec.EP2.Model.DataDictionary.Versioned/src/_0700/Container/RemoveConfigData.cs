namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container
{
    using System.ComponentModel.DataAnnotations;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

    /// <summary>
    /// EP2 container remcfgdata.
    /// </summary>
    [Ep2XmlItem(Name = "remcfgdata")]
    public class RemoveConfigData : Ep2Container
    {
        /// <summary>
        /// Gets or sets AcqID.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Range(0L, 99999999999L)]
        [Ep2XmlItem(Name = "AcqID")]
        public long? AcquirerId { get; set; }

        /// <summary>
        /// Gets or sets AID.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [MaxLength(16)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }
    }
}
