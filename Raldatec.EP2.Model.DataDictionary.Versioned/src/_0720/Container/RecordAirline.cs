using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container
{
    /// <summary>
    /// Container related to the product record airline
    /// </summary>
    [Ep2XmlItem(Name = "RecAirline")]
    public class RecordAirline : Ep2Container
    {
        /// <summary>
        /// Passenger name record (PNR) -  has to be produced with POS equipment
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "CustomerFileRef")]
        [MaxLength(12)]
        public string CustomerFileReference { get; set; }

        /// <summary>
        /// Destination airport/city code as stated in the IATA ticket
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "DestinationCode")]
        [MaxLength(5)]
        public string DestinationAirportCityCode { get; set; }

        /// <summary>
        /// Flight Legs
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public List<FlightLeg> FlightLegs { get; set; }

        /// <summary>
        /// Issuing carrier code as stated in the IATA ticket
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "IssCarrierCode")]
        [MaxLength(4)]
        public string IssuingCarrierCode { get; set; }

        /// <summary>
        /// Origin airport/city code as stated in the IATA ticket
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "OriginCode")]
        [MaxLength(5)]
        public string OriginAirportOrCityCode { get; set; }

        /// <summary>
        /// Passenger name and/or title (Mr, Mrs, Ms, Miss) as stated in the IATA ticket
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "PaxName")]
        [MaxLength(29)]
        public string PassengerName { get; set; }

        /// <summary>
        /// Date of ticket issue as stated in the IATA ticket in the following format: YYYYMMDD
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "TicketIssueDate")]
        [ValidateDateTimeOffset("yyyyMMdd")]
        public string TicketIssuingDate { get; set; }

        /// <summary>
        /// Ticket number as stated in the IATA ticket
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "TicketNo")]
        [MaxLength(15)]
        public string TicketNumber { get; set; }

        /// <summary>
        /// Airline name as stated in the transport document
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AirlineName")]
        [MaxLength(20)]
        public string AirlineName { get; set; }
    }
}
