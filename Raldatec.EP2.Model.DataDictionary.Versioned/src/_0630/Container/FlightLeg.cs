using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container
{
	/// <summary>
	/// Maps the "FlightLeg" element of the 0630 data dictionary. Every field is optional in either
	/// direction, so a leg may arrive with any subset of tags. The string limits are upper bounds
	/// only: Airline allows up to 4 characters although the codes it documents are 2 or 3 long, and
	/// From/To allow 5 although airport codes are 3. FlightDate is a string checked against
	/// "yyyyMMdd" rather than a date type, so the wire text is kept exactly as received.
	/// </summary>
	[Ep2XmlItem(Name = "FlightLeg")]
	public class FlightLeg : Ep2Container
	{
		/// <summary>
		/// This is the 2-character IATA airline code or the 3-character ICAO code.
		/// </summary>
		[Ep2XmlItem(Name = "Airline")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[MaxLength(4)]
		public string Airline { get; set; }

		/// <summary>
		/// This is the customer's flight class (i.e. 1st class, business class, etc.).
		/// </summary>
		[Ep2XmlItem(Name = "Class")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[MaxLength(2)]
		public string Class { get; set; }

		/// <summary>
		/// This is the conjuction ticket number.
		/// </summary>
		[Ep2XmlItem(Name = "ConjTicketNo")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[MaxLength(15)]
		public string ConjunctionTicketNumber { get; set; }

		/// <summary>
		/// This is the date of departure of the flight in the format "yyyyMMdd".
		/// </summary>
		[Ep2XmlItem(Name = "FlightDate")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[ValidateDateTimeOffset("yyyyMMdd")]
		public string FlightDate { get; set; }

		/// <summary>
		/// This is the flight number.
		/// </summary>
		[Ep2XmlItem(Name = "FlightNo")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[MaxLength(5)]
		public string FlightNumber { get; set; }

		/// <summary>
		/// This is the 3-character IATA airport code for the start airport, e.g. "LHR".
		/// </summary>
		[Ep2XmlItem(Name = "From")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[MaxLength(5)]
		public string From { get; set; }
		
		/// <summary>
		/// This is the 3-character IATA airport code for the destination airport, e.g. "MCT".
		/// </summary>
		[Ep2XmlItem(Name = "To")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
		[MaxLength(5)]
		public string To { get; set; }
	}
}
