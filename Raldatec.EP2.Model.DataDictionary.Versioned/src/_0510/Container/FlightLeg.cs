
/*
 * Describes one flight leg as optional text fields. Each field is limited only by a maximum
 * length, except the date, which is checked against a date pattern.
 */
using Ep2Xml = Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container
{
    [Ep2Xml.Attributes.Ep2XmlItem(Name = "FlightLeg")]
    public class FlightLeg :  Ep2Xml.Ep2Container
    {
        /// <summary>
        /// All seven properties are Optional, nullable strings. MaxLength counts characters, so
        /// this one allows at most 4.
        /// </summary>
        [Ep2Xml.Attributes.Ep2XmlItem(Name = "Airline")]
        [Ep2Xml.Attributes.Ep2ConditionCode(Ep2Xml.Enums.Ep2ConditionCode.Optional)]
        [System.ComponentModel.DataAnnotations.MaxLength(4)]
        public string Airline { get; set; }

        /// <summary>
        /// At most 2 characters.
        /// </summary>
        [Ep2Xml.Attributes.Ep2XmlItem(Name = "Class")]
        [Ep2Xml.Attributes.Ep2ConditionCode(Ep2Xml.Enums.Ep2ConditionCode.Optional)]
        [System.ComponentModel.DataAnnotations.MaxLength(2)]
        public string Class { get; set; }

        /// <summary>
        /// At most 15 characters, and no digits-only rule applies, so letters pass too.
        /// </summary>
        [Ep2Xml.Attributes.Ep2XmlItem(Name = "ConjTicketNo")]
        [Ep2Xml.Attributes.Ep2ConditionCode(Ep2Xml.Enums.Ep2ConditionCode.Optional)]
        [System.ComponentModel.DataAnnotations.MaxLength(15)]
        public string ConjunctionTicketNumber { get; set; }

        /// <summary>
        /// Kept as a string rather than a date type. A custom attribute checks it against the
        /// pattern yyyyMMdd, and it has no length attribute of its own.
        /// </summary>
        [Ep2Xml.Attributes.Ep2XmlItem(Name = "FlightDate")]
        [Ep2Xml.Attributes.Ep2ConditionCode(Ep2Xml.Enums.Ep2ConditionCode.Optional)]
        [DataDictionary.Versioned.Validation.ValidateDateTimeOffset("yyyyMMdd")]
        public string FlightDate { get; set; }

        /// <summary>
        /// At most 5 characters, with no pattern.
        /// </summary>
        [Ep2Xml.Attributes.Ep2XmlItem(Name = "FlightNo")]
        [Ep2Xml.Attributes.Ep2ConditionCode(Ep2Xml.Enums.Ep2ConditionCode.Optional)]
        [System.ComponentModel.DataAnnotations.MaxLength(5)]
        public string FlightNumber { get; set; }

        /// <summary>
        /// From and To share the same 5-character limit, and nothing in this class compares them.
        /// </summary>
        [Ep2Xml.Attributes.Ep2XmlItem(Name = "From")]
        [Ep2Xml.Attributes.Ep2ConditionCode(Ep2Xml.Enums.Ep2ConditionCode.Optional)]
        [System.ComponentModel.DataAnnotations.MaxLength(5)]
        public string From { get; set; }

        [Ep2Xml.Attributes.Ep2XmlItem(Name = "To")]
        [Ep2Xml.Attributes.Ep2ConditionCode(Ep2Xml.Enums.Ep2ConditionCode.Optional)]
        [System.ComponentModel.DataAnnotations.MaxLength(5)]
        public string To { get; set; }
    }
}
