/*
 * Models the acquirer contact address container as string properties. Each property is bound to an
 * EP2 XML item name, limited by DataAnnotations length and character rules, and marked Mandatory
 * or Optional for every direction by Ep2ConditionCode. The class has no logic of its own, so its
 * behaviour comes entirely from these attributes. City, CompanyName, Country, Phone and PostalCode
 * are the Mandatory fields, and the rest are Optional.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container
{
    /// <summary>
    /// AcqCctAddr is the same name that AcquirerInitServerData gives its AcquirerContactAddress
    /// property, so the two attributes agree.
    /// </summary>
    [Ep2XmlItem(Name = "AcqCctAddr")]
    public class AcquirerContactAddress : Ep2Container
    {
        /// <summary>
        /// Every property in this class has this character check. It allows U+0000–U+007E and
        /// U+00A0–U+00FF, so "Zürich" passes (ü is U+00FC) and a euro sign (U+20AC) fails. The pipe
        /// inside the brackets is just one more allowed character. RegularExpressionAttribute and
        /// StringLengthAttribute both accept null, and the pattern also accepts an empty string.
        /// </summary>
        [StringLength(48)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "City")]
        public string City { get; set; }

        [StringLength(48)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CompName")]
        public string CompanyName { get; set; }

        [StringLength(48)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CctFamN")]
        public string ContactFamilyName { get; set; }

        [StringLength(48)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CctFrstN")]
        public string ContactFirstName { get; set; }

        [StringLength(48)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "Cntry")]
        public string Country { get; set; }

        /// <summary>
        /// At 80 characters, Email has the widest limit in this class, and the limit is counted in
        /// UTF-16 chars of the string.
        /// </summary>
        [StringLength(80)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "EMail")]
        public string Email { get; set; }

        [StringLength(20)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "FaxNo")]
        public string Fax { get; set; }

        [StringLength(20)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PhoneNo")]
        public string Phone { get; set; }

        [StringLength(30)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PBox")]
        public string PostalBox { get; set; }

        /// <summary>
        /// PostalCode is capped at 12 characters and Fax and Phone at 20, and none has a digit-only
        /// pattern, so letters, spaces and signs such as '+' are accepted.
        /// </summary>
        [StringLength(12)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PC")]
        public string PostalCode { get; set; }

        [StringLength(48)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "StreetName")]
        public string StreetName { get; set; }

        [StringLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "StreetNum")]
        public string StreetNumber { get; set; }
    }
}
