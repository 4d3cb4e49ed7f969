using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container
{
    /// <summary>
    /// EP2 Airline container.
    /// </summary>
    [Ep2XmlItem(Name = "RecAirline")]
    public class RecordAirline : Ep2Container
    {
        /// <summary>
        /// A reference number between total amount and value of ticket(s).
        /// </summary>
        [MaxLength(12), Ep2ConditionCode(Ep2ConditionCode.Optional), Ep2XmlItem(Name = "CustomerFileRef")]
        public string CustomerFileReference { get; set; }

        /// <summary>
        /// The destination airport or city code. 
        /// </summary>
        [MaxLength(5), Ep2ConditionCode(Ep2ConditionCode.Optional), Ep2XmlItem(Name = "DestinationCode")]
        public string DestinationAirportCityCode { get; set; }


        /// <summary>
        /// The flight legs.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        public List<FlightLeg> FlightLegs { get; set; }

        /// <summary>
        /// A standard as defined for use on the ticket.
        /// </summary>
        [MaxLength(4), Ep2ConditionCode(Ep2ConditionCode.Optional), Ep2XmlItem(Name = "IssCarrierCode")]
        public string IssuingCarrierCode { get; set; }

        /// <summary>
        /// The origin airport or city code. 
        /// </summary>
        [MaxLength(5), Ep2ConditionCode(Ep2ConditionCode.Optional), Ep2XmlItem(Name = "OriginCode")]
        public string OriginAirportOrCityCode { get; set; }

        /// <summary>
        /// The name of the passenger. 
        /// </summary>
        [MaxLength(29), Ep2ConditionCode(Ep2ConditionCode.Optional), Ep2XmlItem(Name = "PaxName")]
        public string PassengerName { get; set; }

        /// <summary>
        /// The date the ticket was issued.
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd"), Ep2ConditionCode(Ep2ConditionCode.Optional), Ep2XmlItem(Name = "TicketIssueDate")]
        public string TicketIssuingDate { get; set; }

        /// <summary>
        /// The ticket number. 
        /// Note: In case of a recurring payment/reservation the merchant should use its transaction identier to the airline transaction.
        /// </summary>
        [MaxLength(15), Ep2ConditionCode(Ep2ConditionCode.Optional), Ep2XmlItem(Name = "TicketNo")]
        public string TicketNumber { get; set; }

        /// <summary>
        /// The name of the airline.
        /// </summary>
        [MaxLength(20), Ep2ConditionCode(Ep2ConditionCode.Optional), Ep2XmlItem(Name = "AirlineName")]
        public string AirlineName { get; set; }
    }
}
