/*
 * Holds an acquirer's postal and contact details, written as the XML item "AcqCctAddr". All twelve
 * string properties share the same character-class pattern and differ only in their StringLength
 * cap and condition code. Five are Mandatory: City, CompanyName, Country, Phone and PostalCode.
 * The other seven are Optional, and every property allows any direction with no deviations.
 */
using System.ComponentModel.DataAnnotations;

using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container
{
    [Ep2XmlItem(Name = "AcqCctAddr")]
    public class AcquirerContactAddress : Ep2Container
    {
        /// <summary>
        /// The pattern is anchored and uses "*", so an empty string matches. Only characters in
        /// U+0000 to U+007E and U+00A0 to U+00FF are allowed; for example "Zürich" passes, and any
        /// character from U+007F to U+009F or above U+00FF fails.
        /// </summary>
        [StringLength(48)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "City")]
        public string City { get; set; }

        [StringLength(48)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CompName")]
        public string CompanyName { get; set; }

        /// <summary>
        /// Optional: the value may be absent, but when it is present the length and character rules
        /// still apply.
        /// </summary>
        [StringLength(48)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CctFamN")]
        public string ContactFamilyName { get; set; }

        [StringLength(48)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CctFrstN")]
        public string ContactFirstName { get; set; }

        [StringLength(48)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "Cntry")]
        public string Country { get; set; }

        /// <summary>
        /// Only the length (80) and the character set are checked, so any text in the allowed range
        /// passes, whether or not it is shaped like an e-mail address.
        /// </summary>
        [StringLength(80)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "EMail")]
        public string Email { get; set; }

        [StringLength(20)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "FaxNo")]
        public string Fax { get; set; }

        /// <summary>
        /// Phone is mandatory and limited to 20 characters, the same cap as Fax. Digits are not
        /// enforced, so letters and separators pass.
        /// </summary>
        [StringLength(20)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PhoneNo")]
        public string Phone { get; set; }

        [StringLength(30)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PBox")]
        public string PostalBox { get; set; }

        /// <summary>
        /// StringLength(12) sets only a maximum, so an empty postal code still satisfies both
        /// attributes.
        /// </summary>
        [StringLength(12)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PC")]
        public string PostalCode { get; set; }

        [StringLength(48)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "StreetName")]
        public string StreetName { get; set; }

        /// <summary>
        /// StreetNumber is a 16-character string, not a number, so values such as "12a" pass.
        /// </summary>
        [StringLength(16)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "StreetNum")]
        public string StreetNumber { get; set; }
    }
}
