/*
 * Describes one leg of a flight itinerary as a container mapped to the FlightLeg element, with
 * every property optional and held as a string. MaxLength, which counts characters, sets each
 * length limit. The date is checked against a format pattern rather than a length.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container
{
    [Ep2XmlItem(Name = "FlightLeg")]
    public class FlightLeg : Ep2Container
    {
        [Ep2XmlItem(Name = "Airline")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [MaxLength(4)]
        public string Airline { get; set; }

        [Ep2XmlItem(Name = "Class")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [MaxLength(2)]
        public string Class { get; set; }

        [Ep2XmlItem(Name = "ConjTicketNo")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [MaxLength(15)]
        public string ConjunctionTicketNumber { get; set; }

        [Ep2XmlItem(Name = "FlightDate")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [ValidateDateTimeOffset("yyyyMMdd")]
        public string FlightDate { get; set; }

        [Ep2XmlItem(Name = "FlightNo")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [MaxLength(5)]
        public string FlightNumber { get; set; }

        [Ep2XmlItem(Name = "From")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [MaxLength(5)]
        public string From { get; set; }

        [Ep2XmlItem(Name = "To")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [MaxLength(5)]
        public string To { get; set; }
    }
}
