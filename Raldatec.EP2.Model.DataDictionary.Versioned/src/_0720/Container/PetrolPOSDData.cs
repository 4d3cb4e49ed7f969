using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container
{
    /// <summary>
    /// Container for data specific to petrol POS data
    /// </summary>
    [Ep2XmlItem(Name = "PetrolPOSData")]
    public class PetrolPosdData : Ep2Container
    {
        /// <summary>
        /// Clerk identifier, which operates the POS terminal
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "ClerkID")]
        [Range(0, 999999999)]
        public int? ClerkId { get; set; }

        /// <summary>
        /// Refuelling number (if the POS implements a link to the dispenser).
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "FuelDispNo")]
        [Range(0, 99)]
        public short? FuelDispenserNumber { get; set; }

        /// <summary>
        /// Terminal identifier
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "POSDNo")]
        [StringLength(10)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        public string PosdNumber { get; set; }

        /// <summary>
        /// Receipt number assigned by POS (not to confuse with RRN)
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "RctNo")]
        [Range(0, 9999999999)]
        public long? ReceiptNumber { get; set; }

        /// <summary>
        /// Shift identifier
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "ShiftNo")]
        [Range(0, 999)]
        public short? ShiftNumber { get; set; }
    }
}
