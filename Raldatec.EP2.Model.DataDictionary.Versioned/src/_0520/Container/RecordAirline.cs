using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container
{
    /// <summary>
    /// #C_CONTAINER_RecAirline
    /// </summary>
    [Ep2XmlItem(Name = "RecAirline")]
    public class RecordAirline : Ep2Container
    {
        /// <summary>
        /// #F_DE_4042
        /// </summary>
        [MaxLength(12)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CustomerFileRef")]
        public string CustomerFileReference { get; set; }

        /// <summary>
        /// #F_DE_5458
        /// </summary>
        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "DestinationCode")]
        public string DestinationAirportCityCode { get; set; }

        /// <summary>
        /// #F_CONTAINER_RecFlightLeg
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public List<FlightLeg> FlightLegs { get; set; }

        /// <summary>
        /// #F_DE_7929
        /// </summary>
        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "IssCarrierCode")]
        public string IssuingCarrierCode { get; set; }

        /// <summary>
        /// #F_DE_5494
        /// </summary>
        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "OriginCode")]
        public string OriginAirportOrCityCode { get; set; }

        /// <summary>
        /// #F_DE_4083
        /// </summary>
        [MaxLength(29)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PaxName")]
        public string PassengerName { get; set; }

        /// <summary>
        /// #F_DE_4159
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TicketIssueDate")]
        public string TicketIssuingDate { get; set; }

        /// <summary>
        /// #F_DE_4154
        /// </summary>
        [MaxLength(15)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TicketNo")]
        public string TicketNumber { get; set; }

        /// <summary>
        /// #F_DE_7936
        /// </summary>
        [MaxLength(20)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AirlineName")]
        public string AirlineName { get; set; }
    }
}
