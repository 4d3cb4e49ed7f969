/*
 * Describes one airline ticket: ticket number and issue date, passenger, issuing carrier, airline
 * name, origin and destination codes, customer file reference and a list of flight legs. Every
 * member is optional. String fields are bounded only by MaxLength, so a value longer than its
 * limit fails validation. Only the flight legs are nested containers.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

#pragma warning disable 1591

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container
{
  /// <summary>
  /// RecordAirline container data object from EP2
  /// </summary>
  [Ep2XmlItem("RecAirline")]
  public class RecordAirline : Ep2Container
  {
    [Ep2XmlItem("CustomerFileRef")]
    [MaxLength(12)]
	[Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Optional, Common.Enums.Direction.Any)]
	public string CustomerFileReference { get; set; }

    [Ep2XmlItem("DestinationCode")]
    [MaxLength(5)]
	[Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Optional, Common.Enums.Direction.Any)]
	public string DestinationAirportCityCode { get; set; }

    /// <summary>
    /// This is the only nested container list in the record; no count limit is set on it.
    /// </summary>
    [ValidateEp2Container]
	[Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Optional, Common.Enums.Direction.Any)]
	public System.Collections.Generic.List<FlightLeg> FlightLegs { get; set; }

    [Ep2XmlItem("IssCarrierCode")]
    [MaxLength(4)]
	[Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Optional, Common.Enums.Direction.Any)]
	public string IssuingCarrierCode { get; set; }

    [Ep2XmlItem("OriginCode")]
    [MaxLength(5)]
	[Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Optional, Common.Enums.Direction.Any)]
	public string OriginAirportOrCityCode { get; set; }

    /// <summary>
    /// The passenger name is limited to 29 characters, so a longer name fails MaxLength.
    /// </summary>
    [Ep2XmlItem("PaxName")]
    [MaxLength(29)]
	[Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Optional, Common.Enums.Direction.Any)]
	public string PassengerName { get; set; }

    /// <summary>
    /// The issue date stays a string and is checked against the eight-digit yyyyMMdd pattern rather
    /// than stored as a DateTime.
    /// </summary>
    [Ep2XmlItem("TicketIssueDate")]
    [ValidateDateTimeOffset("yyyyMMdd")]
	[Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Optional, Common.Enums.Direction.Any)]
	public string TicketIssuingDate { get; set; }

    /// <summary>
    /// Held as a string up to 15 characters, so leading zeros in a ticket number are kept.
    /// </summary>
    [Ep2XmlItem("TicketNo")]
    [MaxLength(15)]
	[Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Optional, Common.Enums.Direction.Any)]
	public string TicketNumber { get; set; }

    [Ep2XmlItem("AirlineName")]
    [MaxLength(20)]
	[Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Optional, Common.Enums.Direction.Any)]
	public string AirlineName { get; set; }
  }
}
