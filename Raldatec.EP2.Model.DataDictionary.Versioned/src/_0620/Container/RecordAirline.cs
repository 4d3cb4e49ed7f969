namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;

    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

    /// <summary>
    /// Container for airline data to be used during authorisation, clearing, and account status messages.
    /// </summary>
    [Ep2XmlItem(Name = "RecAirline")]
    public class RecordAirline : Common.Ep2Container
    {
        /// <summary>
        /// Airline’s internal customer file reference
        /// </summary>
        [MaxLength(12)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "CustomerFileRef")]
        public string CustomerFileReference { get; set; }

        /// <summary>
        /// Code for passenger destination point, according to IATA’s location identifiers (3 letters = airport, 
        /// 5 letters = city). For fees : This code represents a final destination point, not necessarily the same as 
        /// the last segment destination. For example: When referring to a round-trip ticket, the destination code 
        /// must apply to the roundtrip’s “half-way” destination point according to IATA’s recommendations.
        /// </summary>
        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "DestinationCode")]
        public string DestinationAirportCityCode { get; set; }

        /// <summary>
        /// List of flight legs.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public List<FlightLeg> FlightLegs { get; set; }

        /// <summary>
        /// Airline ticket issuing carrier
        /// </summary>
        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "IssCarrierCode")]
        public string IssuingCarrierCode { get; set; }

        /// <summary>
        /// Code for passenger (departure) origin point, according to IATA’s location identifiers (3 letters = airport, 
        /// 5 letters = city). For fees: This code represents the origin point for the first leg of the travel, not necessarily 
        /// the same as the first segment origin. For example: When referring to a round-trip ticket, 
        /// the origin code must apply to the departure point for the whole roundtrip, not just the first segment.
        /// </summary>
        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "OriginCode")]
        public string OriginAirportOrCityCode { get; set; }

        /// <summary>
        /// Format: [First name]<space>[Last name]
        /// Given name, if present, must be separated from the surname by one whitespace (8 bit blank).
        /// https://en.wikipedia.org/wiki/Space_(punctuation)#Character_encoding
        /// </summary>
        [MaxLength(29)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "PaxName")]
        public string PassengerName { get; set; }

        /// <summary>
        /// Ticket issuing date, format: YYYYMMDD.
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "TicketIssueDate")]
        public string TicketIssuingDate { get; set; }

        /// <summary>
        /// Ticket issuing number, only alphanumeric characters.
        /// </summary>
        [MaxLength(15)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "TicketNo")]
        public string TicketNumber { get; set; }

        /// <summary>
        /// Airline name, see: http://www.iata.org/publications/airline-coding-directory/Pages/default.aspx
        /// </summary>
        [MaxLength(20)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AirlineName")]
        public string AirlineName { get; set; }        
    }
}
