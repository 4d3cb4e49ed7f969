using System.ComponentModel.DataAnnotations;

using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container
{
    /// <summary>
    /// Element for one flight leg. Every field is optional, so any subset may be sent. The XML
    /// names are set explicitly and some differ from the property names (ConjTicketNo, FlightNo).
    /// Renaming a property leaves the wire format unchanged, but editing a Name changes the
    /// element. FlightDate is a string checked against the yyyyMMdd pattern, so it must be exactly
    /// eight digits (year, month, day) with no separators. The other fields are capped only by
    /// MaxLength, so a five-character airport code is the longest accepted.
    /// </summary>
    [Ep2XmlItem(Name = "FlightLeg")]
    public class FlightLeg : Ep2Container
    {
        /// <summary>
        /// The airline is either the carrier of the flight, an airline alliance or a specific code representing an airline category.
        /// </summary>
        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "Airline")]
        public string Airline { get; set; }

        /// <summary>
        /// Booking class
        /// </summary>
        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "Class")]
        public string Class { get; set; }

        /// <summary>
        /// The ticket number which uniquely identifies a ticket.
        /// </summary>
        [MaxLength(15)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "ConjTicketNo")]
        public string ConjunctionTicketNumber { get; set; }

        /// <summary>
        /// Travel date
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "FlightDate")]
        public string FlightDate { get; set; }

        /// <summary>
        /// Flight number
        /// </summary>
        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "FlightNo")]
        public string FlightNumber { get; set; }

        /// <summary>
        /// Airport or rail station code of the city or airport where the trip starts.
        /// </summary>
        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "From")]
        public string From { get; set; }

        /// <summary>
        /// Airport or rail station code of the city or airport where the trip ends.
        /// </summary>
        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "To")]
        public string To { get; set; }
    }
}
