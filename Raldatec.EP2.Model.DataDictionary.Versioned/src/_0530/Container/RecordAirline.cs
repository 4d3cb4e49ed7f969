using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container
{
    /// <summary>
    /// <para>RecAirline</para>
    /// <para>Recording Airline ticket detail in DE 55 of request messages.</para>
    /// <para>Per AirlineAuth AFD V3.0, when sent in DE 55, the Airline Data Container must contain at least one segment of the itinerary and all of the passenger's information.
    /// If there are passengers other than the one for whom the transaction is being authorized, another Airline Data Container may be added.</para>
    /// </summary>
    [Ep2XmlItem(Name = "RecAirline")]
    public class RecordAirline : Ep2Container
    {
        /// <summary>
        /// <para>CustomerFileReference - Alphanumeric, maximum: 12</para>
        /// <para>Source: Amounts &amp; Country Data Container (RecAAD)</para>
        /// <para>Description: Customer's account number</para>
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [MaxLength(12)]
        [Ep2XmlItem(Name = "CustomerFileRef")]
        public string CustomerFileReference { get; set; }

        /// <summary>
        /// <para>DestinationAirportCityCode - Alphanumeric, maximum: 5</para>
        /// <para>Source: Flight Leg Container (RecFlightLeg)</para>
        /// <para>Description: Destination airport or city 3 or more letter code</para>
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [MaxLength(5)]
        [Ep2XmlItem(Name = "DestinationCode")]
        public string DestinationAirportCityCode { get; set; }

        /// <summary>
        /// <para>FlightLegs - Format: List of flight legs (at least 1)</para>
        /// <para>Source: Flight Leg Container (RecFlightLeg)</para>
        /// <para>Description: List of flight legs</para>
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public List<FlightLeg> FlightLegs { get; set; }

        /// <summary>
        /// <para>IssuingCarrierCode - Alphanumeric, maximum: 4</para>
        /// <para>Source: Amounts &amp; Country Data Container (RecAAD)</para>
        /// <para>Description: IATA code of the airline issuing the ticket</para>
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [MaxLength(4)]
        [Ep2XmlItem(Name = "IssCarrierCode")]
        public string IssuingCarrierCode { get; set; }

        /// <summary>
        /// <para>OriginAirportOrCityCode - Alphanumeric, maximum: 5</para>
        /// <para>Source: Flight Leg Container (RecFlightLeg)</para>
        /// <para>Description: Origination airport or city 3 or more letter code</para>
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [MaxLength(5)]
        [Ep2XmlItem(Name = "OriginCode")]
        public string OriginAirportOrCityCode { get; set; }

        /// <summary>
        /// <para>PassengerName - Alphanumeric, maximum: 29</para>
        /// <para>Source: Amounts &amp; Country Data Container (RecAAD)</para>
        /// <para>Description: Passenger's surname/last name</para>
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [MaxLength(29)]
        [Ep2XmlItem(Name = "PaxName")]
        public string PassengerName { get; set; }

        /// <summary>
        /// <para>TicketIssuingDate - Date, format: yyyyMMdd</para>
        /// <para>Source: Amounts &amp; Country Data Container (RecAAD)</para>
        /// <para>Description: Ticket issuing date</para>
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2XmlItem(Name = "TicketIssueDate")]
        public string TicketIssuingDate { get; set; }

        /// <summary>
        /// <para>TicketNumber - Alphanumeric, maximum: 15</para>
        /// <para>Source: Amounts &amp; Country Data Container (RecAAD)</para>
        /// <para>Description: Passenger ticket, or Electronic Ticket Number</para>
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [MaxLength(15)]
        [Ep2XmlItem(Name = "TicketNo")]
        public string TicketNumber { get; set; }

        /// <summary>
        /// <para>AirlineName - Alphanumeric, maximum: 20</para>
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [MaxLength(20)]
        [Ep2XmlItem(Name = "AirlineName")]
        public string AirlineName { get; set; }
    }
}
