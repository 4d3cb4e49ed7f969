/*
 * Holds optional point-of-sale details for petrol sales as the XML container "PetrolPOSData". Each
 * numeric type is chosen to fit its range. ReceiptNumber allows ten digits, which exceeds int's
 * maximum of 2147483647, so it is a long, while the nine-digit ClerkId fits in an int. PosdNumber
 * accepts up to ten ASCII letters or digits, and an empty string also passes.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container
{
    [Ep2XmlItem(Name = "PetrolPOSData")]
    public class PetrolPosdData : Ep2Container
    {
        [Range(0, 999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "ClerkID")]
        public int? ClerkId { get; set; }


        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "FuelDispNo")]
        public short? FuelDispenserNumber { get; set; }


        [StringLength(10)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "POSDNo")]
        public string PosdNumber { get; set; }


        [Range(0, 9999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "RctNo")]
        public long? ReceiptNumber { get; set; }


        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "ShiftNo")]
        public short? ShiftNumber { get; set; }
    }
}
