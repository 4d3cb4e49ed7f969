using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container
{
    /// <summary>
    /// Container of an Airline Record presented within a Capture Submit transaction,
    /// used for airline ticketing process.
    /// </summary>
	[Ep2XmlItem(Name = "RecAirline")]
    public class RecordAirline : Ep2Container
    {
        /// <summary>
        /// Optional Customer File Reference.
        /// </summary>
		[MaxLength(12)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "CustomerFileRef")]
		public string CustomerFileReference { get; set; }

		/// <summary>
        /// 5 character IATA airport or Geographic code of the destination city.
		/// </summary>
		[MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "DestinationCode")]
		public string DestinationAirportCityCode { get; set; }

		/// <summary>
        /// Set of flight legs.
		/// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		public List<FlightLeg> FlightLegs { get; set; }

		/// <summary>
        /// Airline identification code
		/// </summary>
		[MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "IssCarrierCode")]
		public string IssuingCarrierCode { get; set; }

		/// <summary>
        /// 5 character IATA airport or Geographic code of the originating city.
		/// </summary>
		[MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "OriginCode")]
		public string OriginAirportOrCityCode { get; set; }

		/// <summary>
        /// Passenger name.
		/// </summary>
		[MaxLength(29)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "PaxName")]
		public string PassengerName { get; set; }

		/// <summary>
        /// Ticket issue date using the format ISO 8601 (YYYYMMDD).
		/// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "TicketIssueDate")]
		public string TicketIssuingDate { get; set; }

		/// <summary>
        /// Optional Ticket Number
		/// </summary>
		[MaxLength(15)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "TicketNo")]
		public string TicketNumber { get; set; }

		/// <summary>
        /// Airline name.
		/// </summary>
		[MaxLength(20)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[Ep2XmlItem(Name = "AirlineName")]
		public string AirlineName { get; set; }
	}
}
