namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Container
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Carries the special airline information.
    /// </summary>
    public class RecordAirline
    {
        /// <summary>
        /// The Customer File Reference.
        /// </summary>
        public string CustomerFileReference { get; set; }

        /// <summary>
        /// The City Code of the Arrival Destination. 
        /// </summary>
        public string DestinationAirportCityCode { get; set; }

        /// <summary>
        /// The flight legs.
        /// </summary>
        public List<FlightLeg> FlightLegs { get; set; }

        /// <summary>
        /// The Issuing Carrier Code.
        /// </summary>
        public string IssuingCarrierCode { get; set; }

        /// <summary>
        /// The Departure City Code.
        /// </summary>
        public string OriginAirportOrCityCode { get; set; }

        /// <summary>
        /// The passenger name.
        /// </summary>
        public string PassengerName { get; set; }

        /// <summary>
        /// The name of the airline.
        /// </summary>
        public string AirlineName { get; set; }

        /// <summary>
        /// The Ticket Issue Date.
        /// This class is deprecated since Ep2 version 4.2.2.
        /// </summary>
        public DateTimeOffset? TicketIssuingDate { get; set; }

        /// <summary>
        /// The Ticket Number.
        /// </summary>
        public string TicketNumber { get; set; }
    }
}
