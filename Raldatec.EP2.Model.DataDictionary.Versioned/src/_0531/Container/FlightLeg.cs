/*
 * Declares a container describing one flight leg: airline, class, conjunction ticket number,
 * flight date, flight number, and origin and destination. Every field is an optional string. Most
 * are limited only by MaxLength, and the date is checked against a format pattern.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container
{
    [Ep2XmlItem(Name = "FlightLeg")]
    public class FlightLeg : Ep2Container
    {
        /// <summary>
        /// MaxLength on a string limits its character count, so Airline takes at most four
        /// characters.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [MaxLength(4)]
        [Ep2XmlItem(Name = "Airline")]
        public string Airline { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [MaxLength(2)]
        [Ep2XmlItem(Name = "Class")]
        public string Class { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [MaxLength(15)]
        [Ep2XmlItem(Name = "ConjTicketNo")]
        public string ConjunctionTicketNumber { get; set; }

        /// <summary>
        /// FlightDate is a string, not a date type, and ValidateDateTimeOffset checks it against
        /// the eight-digit "yyyyMMdd" form of a four-digit year, then month and day.
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "FlightDate")]
        public string FlightDate { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [MaxLength(5)]
        [Ep2XmlItem(Name = "FlightNo")]
        public string FlightNumber { get; set; }

        /// <summary>
        /// From and To share the same five-character limit.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [MaxLength(5)]
        [Ep2XmlItem(Name = "From")]
        public string From { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [MaxLength(5)]
        [Ep2XmlItem(Name = "To")]
        public string To { get; set; }
    }
}
