namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using Common;
    using Common.Attributes;
    using Validation;

    using Deviations = Raldatec.EP2.Model.Common.Deviations;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;



    /// <summary>Object type containing the data elements of a single flight leg.
    /// CONTAINER FLIGHT LEG</summary>
    [Ep2XmlItem(Name = "FlightLeg")]
    public class FlightLeg : Ep2Container 
    {
	    /// <summary>Airline code data element
        /// Comment: Maximum length of (4) characters</summary>
        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "Airline")]
        public string Airline { get; set; }


	    /// <summary>Class of service
        /// </summary>
        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "Class")]
        public string Class { get; set; }


	    /// <summary>Conjunction ticket number
        /// </summary>
        [MaxLength(15)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ConjTicketNo")]
        public string ConjunctionTicketNumber { get; set; }


	    /// <summary>Flight date
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "FlightDate")]
        public string FlightDate { get; set; }


	    /// <summary>Flight number 
        /// </summary>
        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "FlightNo")]
        public string FlightNumber { get; set; }


	    /// <summary>From city/airport
        /// </summary>
        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "From")]
        public string From { get; set; }


	    /// <summary>To city/airport
        /// </summary>
        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "To")]
        public string To { get; set; }
    }
}
