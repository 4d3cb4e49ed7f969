using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container
{
    /// <summary>
    /// Transports information about bought air flight tickets.
    /// </summary>
    [Ep2XmlItem(Name = "RecAirline")]
    public class RecordAirline : Ep2Container
    {
        /// <summary>
        /// Memoization variable, which reference should be visible in the system settlement file.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [MaxLength(12)]
        [Ep2XmlItem(Name = "CustomerFileRef")]
        public string CustomerFileReference { get; set; }

        /// <summary>
        /// Destination code according to IATA.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [MaxLength(5)]
        [Ep2XmlItem(Name = "DestinationCode")]
        public string DestinationAirportCityCode { get; set; }

        /// <summary>
        /// List of all flight segments.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public System.Collections.Generic.List<FlightLeg> FlightLegs { get; set; }

        /// <summary>
        /// Airline code according to IATA.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [MaxLength(4)]
        [Ep2XmlItem(Name = "IssCarrierCode")]
        public string IssuingCarrierCode { get; set; }

        /// <summary>
        /// Origin code according to IATA.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [MaxLength(5)]
        [Ep2XmlItem(Name = "OriginCode")]
        public string OriginAirportOrCityCode { get; set; }

        /// <summary>
        /// Last name of passenger.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [MaxLength(29)]
        [Ep2XmlItem(Name = "PaxName")]
        public string PassengerName { get; set; }

        /// <summary>
        /// Date when ticket is issued.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "TicketIssueDate")]
        [Raldatec.EP2.Model.DataDictionary.Versioned.Validation.ValidateDateTimeOffset("yyyyMMdd")]
        public string TicketIssuingDate { get; set; }

        /// <summary>
        /// Ticket reference.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [MaxLength(15)]
        [Ep2XmlItem(Name = "TicketNo")]
        public string TicketNumber { get; set; }

        /// <summary>
        /// Name of the airline.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [MaxLength(20)]
        [Ep2XmlItem(Name = "AirlineName")]
        public string AirlineName { get; set; }
    }
}
