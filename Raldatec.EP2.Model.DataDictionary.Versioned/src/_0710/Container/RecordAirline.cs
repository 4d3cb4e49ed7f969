namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

    /// <summary>
    /// Airline record. Airline details for goods or services bought in an airline.
    /// </summary>
    [Ep2XmlItem(Name = "RecAirline")]
    public class RecordAirline : Ep2Container
    {
        /// <summary>
        /// Customer file reference.
        /// </summary>
        [Ep2XmlItem(Name = "CustomerFileRef")]
        [MaxLength(12)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public string CustomerFileReference { get; set; }

        /// <summary>
        /// Destination airport or city code.
        /// </summary>
        [Ep2XmlItem(Name = "DestinationCode")]
        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public string DestinationAirportCityCode { get; set; }

        /// <summary>
        /// Details of all flight legs page 36.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [ValidateEp2Container]
        public List<FlightLeg> FlightLegs { get; set; }

        /// <summary>
        /// Issuing carrier code.
        /// </summary>
        [Ep2XmlItem(Name = "IssCarrierCode")]
        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public string IssuingCarrierCode { get; set; }

        /// <summary>
        /// Origin airport or city code.
        /// </summary>
        [Ep2XmlItem(Name = "OriginCode")]
        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public string OriginAirportOrCityCode { get; set; }

        /// <summary>
        /// Passenger name.
        /// </summary>
        [Ep2XmlItem(Name = "PaxName")]
        [MaxLength(29)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public string PassengerName { get; set; }

        /// <summary>
        /// Ticket issuing date.
        /// </summary>
        [Ep2XmlItem(Name = "TicketIssueDate")]
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public string TicketIssuingDate { get; set; }

        /// <summary>
        /// Ticket number.
        /// </summary>
        [Ep2XmlItem(Name = "TicketNo")]
        [MaxLength(15)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public string TicketNumber { get; set; }

        /// <summary>
        /// Airline Name.
        /// </summary>
        [Ep2XmlItem(Name = "AirlineName")]
        [MaxLength(20)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public string AirlineName { get; set; }
    }
}
