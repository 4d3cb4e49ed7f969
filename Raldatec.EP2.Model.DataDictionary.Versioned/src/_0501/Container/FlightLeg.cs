/*
 * Models one flight leg as an Ep2Container holding seven string fields, all marked
 * Ep2ConditionCode.Optional, so any of them may stay null. Each property carries an Ep2XmlItem
 * name, often shorter than the property name, plus either a DataAnnotations MaxLength bound, which
 * counts characters and lets null pass, or a date-format check.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Common;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container
{
    [Ep2XmlItem(Name = "FlightLeg")]
    public class FlightLeg : Ep2Container
    {
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "Airline")]
        [MaxLength(4)]
        public string Airline { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "Class")]
        [MaxLength(2)]
        public string Class { get; set; }

        /// <summary>
        /// The Ep2XmlItem name given here is ConjTicketNo, not the property name; up to 15
        /// characters pass MaxLength.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "ConjTicketNo")]
        [MaxLength(15)]
        public string ConjunctionTicketNumber { get; set; }

        /// <summary>
        /// Kept as a string rather than a date type; the format handed to ValidateDateTimeOffset is
        /// yyyyMMdd, eight digits with no separators.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "FlightDate")]
        [ValidateDateTimeOffset("yyyyMMdd")]
        public string FlightDate { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "FlightNo")]
        [MaxLength(5)]
        public string FlightNumber { get; set; }

        /// <summary>
        /// From and To share the same five-character cap.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "From")]
        [MaxLength(5)]
        public string From { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [Ep2XmlItem(Name = "To")]
        [MaxLength(5)]
        public string To { get; set; }
    }
}
