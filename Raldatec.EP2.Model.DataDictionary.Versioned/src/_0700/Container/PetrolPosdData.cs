/*
 * Carries optional petrol point-of-sale details for version 0700. Every field is nullable or a
 * string so absent XML elements remain unset, and each numeric field uses a type wide enough for
 * its Range bound.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container
{
    [Ep2XmlItem(Name = "PetrolPOSData")]
    public class PetrolPosdData : Ep2Container
    {
        [Ep2XmlItem(Name = "ClerkID")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Range(0, 999999999)]
        public int? ClerkId { get; set; }

        [Ep2XmlItem(Name = "FuelDispNo")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Range(0, 99)]
        public short? FuelDispenserNumber { get; set; }

        [Ep2XmlItem(Name = "POSDNo")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [StringLength(10)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        public string PosdNumber { get; set; }

        [Ep2XmlItem(Name = "RctNo")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Range(0, 9999999999)]
        public long? ReceiptNumber { get; set; }

        [Ep2XmlItem(Name = "ShiftNo")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Range(0, 999)]
        public short? ShiftNumber { get; set; }
    }
}
