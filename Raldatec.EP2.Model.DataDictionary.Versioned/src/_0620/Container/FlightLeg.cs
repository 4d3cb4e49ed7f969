/*
 * Describes one flight leg as an Ep2Container whose seven string properties hold no logic, only
 * attributes: a DataAnnotations MaxLength cap, or a yyyyMMdd check for FlightDate, plus an
 * Ep2ConditionCode marking each property Optional in any Direction and an Ep2XmlItem giving its
 * element name. No property has a character-set pattern, so the only checks are length and, for
 * FlightDate, date format.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container
{
    /// <summary>
    /// Several element names differ from the property names, such as FlightNo for FlightNumber and
    /// ConjTicketNo for ConjunctionTicketNumber, so matching by element must use the Ep2XmlItem
    /// names. MaxLength accepts null, so a property left unset passes its length check.
    /// </summary>
    [Ep2XmlItem(Name = "FlightLeg")]
    public class FlightLeg : Ep2Container
    {
        /// <summary>
        /// [C] Data type ans..3.
        /// </summary>
        [System.ComponentModel.DataAnnotations.MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "Airline")]
        public string Airline { get; set; }

        /// <summary>
        /// [C] Data type ans..2.
        /// </summary>
        [System.ComponentModel.DataAnnotations.MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "Class")]
        public string Class { get; set; }

        /// <summary>
        /// [C] Data type ans..15.
        /// </summary>
        [System.ComponentModel.DataAnnotations.MaxLength(15)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "ConjTicketNo")]
        public string ConjunctionTicketNumber { get; set; }

        /// <summary>
        /// [C] Format n8.
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "FlightDate")]
        public string FlightDate { get; set; }

        /// <summary>
        /// [C] Data type ans..5.
        /// </summary>
        [System.ComponentModel.DataAnnotations.MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "FlightNo")]
        public string FlightNumber { get; set; }

        /// <summary>
        /// [C] Data type ans..5.
        /// </summary>
        [System.ComponentModel.DataAnnotations.MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "From")]
        public string From { get; set; }

        /// <summary>
        /// [C] Data type ans..5.
        /// </summary>
        [System.ComponentModel.DataAnnotations.MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "To")]
        public string To { get; set; }
    }
}
