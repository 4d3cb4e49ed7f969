/*
 * Describes airline travel data for a product record, serialized as RecAirline: passenger, ticket,
 * carrier and airport details, plus a list of flight legs. Every member is optional. String
 * members are capped by MaxLength, and the ticket issue date is a yyyyMMdd string checked by a
 * date validator rather than a date type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container
{
	[Ep2XmlItem(Name = "RecAirline")]
	public class RecordAirline : Ep2Container
	{
		[MaxLength(12)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
		[Ep2XmlItem(Name = "CustomerFileRef")]
		public String CustomerFileReference { get; set; }

		/// <summary>
		/// Up to 5 characters, the same cap as the origin code.
		/// </summary>
		[MaxLength(5)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
		[Ep2XmlItem(Name = "DestinationCode")]
		public String DestinationAirportCityCode { get; set; }

		/// <summary>
		/// The only nested member; each FlightLeg is validated as a container in its own right.
		/// </summary>
		[ValidateEp2Container]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
		public List<FlightLeg> FlightLegs { get; set; }

		[MaxLength(4)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
		[Ep2XmlItem(Name = "IssCarrierCode")]
		public String IssuingCarrierCode { get; set; }

		[MaxLength(5)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
		[Ep2XmlItem(Name = "OriginCode")]
		public String OriginAirportOrCityCode { get; set; }

		/// <summary>
		/// The longest text field in this record, at 29 characters.
		/// </summary>
		[MaxLength(29)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
		[Ep2XmlItem(Name = "PaxName")]
		public String PassengerName { get; set; }

		/// <summary>
		/// Kept as a string, so the raw yyyyMMdd text is what gets validated and serialized.
		/// </summary>
		[ValidateDateTimeOffset("yyyyMMdd")]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
		[Ep2XmlItem(Name = "TicketIssueDate")]
		public String TicketIssuingDate { get; set; }

		[MaxLength(15)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
		[Ep2XmlItem(Name = "TicketNo")]
		public String TicketNumber { get; set; }

		[MaxLength(20)]
		[Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Model.Common.Deviations.None)]
		[Ep2XmlItem(Name = "AirlineName")]
		public String AirlineName { get; set; }
	}
}
