/*
 * Describes one flight leg as a set of optional string fields, each with an Ep2XmlItem name and a
 * length or format limit; no field is Mandatory, and the DataAnnotations length checks let null
 * through, so a leg with every property null still passes them.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container
{
    using Raldatec.EP2.Model.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
    using System.ComponentModel.DataAnnotations;

    [Ep2XmlItem(Name = "FlightLeg")]
    public class FlightLeg : Ep2Container
    {
        /// <summary>
        /// MaxLength on a string limits its character count and lets null pass; Airline may hold up
        /// to 4 characters, so a 5-character value fails.
        /// </summary>
        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "Airline")]
        public string Airline { get; set; }

        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "Class")]
        public string Class { get; set; }

        [MaxLength(15)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "ConjTicketNo")]
        public string ConjunctionTicketNumber { get; set; }

        /// <summary>
        /// The date is kept as a string, and only ValidateDateTimeOffset, given the yyyyMMdd
        /// pattern, checks its format, not the property type.
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "FlightDate")]
        public string FlightDate { get; set; }

        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "FlightNo")]
        public string FlightNumber { get; set; }

        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "From")]
        public string From { get; set; }

        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
        [Ep2XmlItem(Name = "To")]
        public string To { get; set; }
    }
}
