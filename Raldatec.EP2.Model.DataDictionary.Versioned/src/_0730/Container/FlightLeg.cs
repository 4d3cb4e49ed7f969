using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

// ReSharper disable InconsistentNaming

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container
{
    /// <summary>
    /// Container for one flight leg; every field is optional, and the string limits come from
    /// MaxLength, so a null property passes validation. FlightDate is a string, not a date type,
    /// and must match the "yyyyMMdd" pattern, for example "20240131".
    /// </summary>
    [Ep2XmlItem(Name = "FlightLeg")]
    public class FlightLeg : Ep2Container
    {
        /// <summary>
        /// Flight Leg; Airline
        /// </summary>
        [Ep2XmlItem(Name = "Airline")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [MaxLength(4)]
        public string Airline { get; set; }

        /// <summary>
        /// Flight Leg; Class of Service
        /// </summary>
        [Ep2XmlItem(Name = "Class")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [MaxLength(2)]
        public string Class { get; set; }

        /// <summary>
        /// Flight Leg; Conjuction Ticket Number
        /// </summary>
        [Ep2XmlItem(Name = "ConjTicketNo")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [MaxLength(15)]
        public string ConjunctionTicketNumber { get; set; }

        /// <summary>
        /// Flight Leg; Departure Date
        /// </summary>
        [Ep2XmlItem(Name = "FlightDate")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [ValidateDateTimeOffset("yyyyMMdd")]
        public string FlightDate { get; set; }

        /// <summary>
        /// Flight Leg; Flight Number
        /// </summary>
        [Ep2XmlItem(Name = "FlightNo")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [MaxLength(5)]
        public string FlightNumber { get; set; }

        /// <summary>
        /// Flight Leg; From
        /// </summary>
        [Ep2XmlItem(Name = "From")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [MaxLength(5)]
        public string From { get; set; }

        /// <summary>
        /// Flight Leg; To
        /// </summary>
        [Ep2XmlItem(Name = "To")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [MaxLength(5)]
        public string To { get; set; }
    }
}
