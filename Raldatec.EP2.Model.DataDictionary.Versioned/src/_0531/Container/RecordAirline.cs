/*
 * Airline itinerary record, tagged RecAirline, carrying ticket, passenger, carrier and route
 * details plus a list of flight legs. Every member is Optional. The string members are bounded
 * either by MaxLength, which counts characters, or by the yyyyMMdd date attribute.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container
{
    [Ep2XmlItem(Name = "RecAirline")]
    public class RecordAirline : Ep2Container
    {
        [MaxLength(12)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CustomerFileRef")]
        public string CustomerFileReference { get; set; }
        /// <summary>
        /// Origin and destination share the same five-character cap, and a null value skips the
        /// MaxLength check.
        /// </summary>
        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "DestinationCode")]
        public string DestinationAirportCityCode { get; set; }
        /// <summary>
        /// Each FlightLeg item is a nested container, and the list carries ValidateEp2Container
        /// like the other nested members.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public List<FlightLeg> FlightLegs { get; set; }
        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "IssCarrierCode")]
        public string IssuingCarrierCode { get; set; }
        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "OriginCode")]
        public string OriginAirportOrCityCode { get; set; }
        /// <summary>
        /// The attribute only checks the length of the name. Nothing in this class shortens a name
        /// longer than 29 characters.
        /// </summary>
        [MaxLength(29)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PaxName")]
        public string PassengerName { get; set; }
        /// <summary>
        /// Kept as a string checked against yyyyMMdd, so it stays an eight-character year-month-day
        /// text rather than a date type.
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TicketIssueDate")]
        public string TicketIssuingDate { get; set; }
        [MaxLength(15)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TicketNo")]
        public string TicketNumber { get; set; }
        [MaxLength(20)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AirlineName")]
        public string AirlineName { get; set; }
    }
}
