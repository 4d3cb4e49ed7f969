namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Container
{
    using System;

    /// <summary>
    /// The flight leg.
    /// </summary>
    public class FlightLeg
    {
        /// <summary>
        /// The Carrier Code.
        /// </summary>
        public string Airline { get; set; }

        /// <summary>
        /// The Class of Service.
        /// </summary>
        public string Class { get; set; }

        /// <summary>
        /// The Conjunction Ticket Number.
        /// </summary>
        public string ConjunctionTicketNumber { get; set; }

        /// <summary>
        /// The flight date without time.
        /// This class is deprecated since Ep2 version 4.2.2.
        /// </summary>
        public DateTimeOffset? FlightDate { get; set; }

        /// <summary>
        /// The Flight Number.
        /// </summary>
        public string FlightNumber { get; set; }

        /// <summary>
        /// The Departure.
        /// </summary>
        public string From { get; set; }

        /// <summary>
        /// The Arrival.
        /// </summary>
        public string To { get; set; }
    }
}
