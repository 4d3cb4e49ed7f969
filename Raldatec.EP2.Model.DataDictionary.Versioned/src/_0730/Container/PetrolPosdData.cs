namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container
{
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// POS data for payments made at petrol stations.
    /// </summary>
    [Ep2XmlItem(Name = "PetrolPOSData")]
    public class PetrolPosdData : Ep2Container
    {

        /// <summary>
        /// The clerk ID.
        /// </summary>
        [Range(0, 999999999), Ep2ConditionCode(Ep2ConditionCode.Optional), Ep2XmlItem(Name = "ClerkID")]
        public int? ClerkId { get; set; }

        /// <summary>
        /// The fuel dispenser number.
        /// </summary>
        [Range(0, 99), Ep2ConditionCode(Ep2ConditionCode.Optional), Ep2XmlItem(Name = "FuelDispNo")]
        public short? FuelDispenserNumber { get; set; }

        /// <summary>
        /// The POSD number.
        /// </summary>
        [StringLength(10), Ep2ConditionCode(Ep2ConditionCode.Optional), Ep2XmlItem(Name = "POSDNo"), RegularExpression("^[A-Za-z0-9]*$")]
        public string PosdNumber { get; set; }

        /// <summary>
        /// The receipt number.
        /// </summary>
        [Range(0, 9999999999), Ep2ConditionCode(Ep2ConditionCode.Optional), Ep2XmlItem(Name = "RctNo")]
        public long? ReceiptNumber { get; set; }

        /// <summary>
        /// The shift number.
        /// </summary>
        [Range(0, 999), Ep2ConditionCode(Ep2ConditionCode.Optional), Ep2XmlItem(Name = "ShiftNo")]
        public short? ShiftNumber { get; set; }

    }
}
