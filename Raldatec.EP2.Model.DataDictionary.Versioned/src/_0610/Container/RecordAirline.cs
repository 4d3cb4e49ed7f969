/*
 * Describes one airline product record: ticket and passenger details, origin and destination
 * codes, issuing carrier, airline name and a nested list of flight legs. Every member is Optional.
 * The string limits come from DataAnnotations MaxLength, which counts characters and lets a null
 * value pass. The summaries give byte sizes next to character counts, and the attributes use the
 * character counts, for example 29 characters for the passenger name rather than its 14 bytes.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container
{
    /// <summary>
    /// Instances are collected in the RecordsAirline list of the product records container, which
    /// carries ValidateEp2Container. This class marks its own FlightLegs list with the same
    /// attribute, so the marker appears at both levels.
    /// </summary>
    [Ep2XmlItem(Name = "RecAirline")]
    public class RecordAirline : Ep2Container
    {
        /// <summary>
        /// Alphanumeric: Maximum length is 12 chars
        /// </summary>
        [Ep2XmlItem(Name = "CustomerFileRef")]
        [MaxLength(12)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public string CustomerFileReference { get; set; }

        /// <summary>
        /// Maximum length is 3 bytes (5 chars)
        /// </summary>
        [Ep2XmlItem(Name = "DestinationCode")]
        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public string DestinationAirportCityCode { get; set; }

        /// <summary>
        /// Maximum number of repeats: 4
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public List<FlightLeg> FlightLegs { get; set; }

        /// <summary>
        /// Maximum length is 2 bytes (4 chars)
        /// </summary>
        [Ep2XmlItem(Name = "IssCarrierCode")]
        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public string IssuingCarrierCode { get; set; }

        /// <summary>
        /// Maximum length is 3 bytes (5 chars)
        /// </summary>
        [Ep2XmlItem(Name = "OriginCode")]
        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public string OriginAirportOrCityCode { get; set; }

        /// <summary>
        /// Maximum length is 14 bytes (29 chars)
        /// </summary>
        [Ep2XmlItem(Name = "PaxName")]
        [MaxLength(29)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public string PassengerName { get; set; }

        /// <summary>
        /// Character
        /// Fix 8 chars
        /// Format: YYYYMMDD
        /// </summary>
        [Ep2XmlItem(Name = "TicketIssueDate")]
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public string TicketIssuingDate { get; set; }

        /// <summary>
        /// Maximum number of bytes is 7 (15 chars)
        /// </summary>
        [Ep2XmlItem(Name = "TicketNo")]
        [MaxLength(15)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public string TicketNumber { get; set; }

        /// <summary>
        /// Has no summary; its limit of 20 characters is its only bound, and unlike the other text
        /// fields no byte size is stated for it.
        /// </summary>
        [Ep2XmlItem(Name = "AirlineName")]
        [MaxLength(20)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public string AirlineName { get; set; }
    }
}
