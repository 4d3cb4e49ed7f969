/*
 * Describes one leg of a flight as seven optional strings read and written under the FlightLeg
 * element, all with Deviations.None in either direction. Six are capped by MaxLength, so a null or
 * empty value passes and only overlong text fails. FlightDate is checked by ValidateDateTimeOffset
 * against the yyyyMMdd pattern instead.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container
{
	[ Ep2XmlItem( Name = "FlightLeg" ) ]
	public class FlightLeg : Ep2Container
	{
		[ Ep2XmlItem( Name = "Airline" ) ]
		[ Ep2ConditionCode( Ep2ConditionCode.Optional, Direction.Any, Deviations.None ) ]
		[ MaxLength( 4 ) ]
		public string Airline { get; set; }

		[ Ep2XmlItem( Name = "Class" ) ]
		[ Ep2ConditionCode( Ep2ConditionCode.Optional, Direction.Any, Deviations.None ) ]
		[ MaxLength( 2 ) ]
		public string Class { get; set; }

		[ Ep2XmlItem( Name = "ConjTicketNo" ) ]
		[ Ep2ConditionCode( Ep2ConditionCode.Optional, Direction.Any, Deviations.None ) ]
		[ MaxLength( 15 ) ]
		public string ConjunctionTicketNumber { get; set; }

		/// <summary>
		/// The date stays a string of eight digits, four for the year and then two each for month
		/// and day. It is checked against that pattern rather than stored as a date type.
		/// </summary>
		[Ep2XmlItem( Name = "FlightDate" ) ]
		[Ep2ConditionCode( Ep2ConditionCode.Optional, Direction.Any, Deviations.None )]
		[ValidateDateTimeOffset("yyyyMMdd")]
		public string FlightDate { get; set; }

		[ Ep2XmlItem( Name = "FlightNo" ) ]
		[ Ep2ConditionCode( Ep2ConditionCode.Optional, Direction.Any, Deviations.None ) ]
		[ MaxLength( 5 ) ]
		public string FlightNumber { get; set; }

		/// <summary>
		/// From and To share the same five-character cap, so both ends of the leg take codes of the
		/// same maximum size.
		/// </summary>
		[ Ep2XmlItem( Name = "From" ) ]
		[ Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
		[ MaxLength( 5 ) ]
		public string From { get; set; }

		[ Ep2XmlItem( Name = "To" ) ]
		[ Ep2ConditionCode( Ep2ConditionCode.Optional, Direction.Any, Deviations.None ) ]
		[ MaxLength( 5 ) ]
		public string To { get; set; }
	}
}
