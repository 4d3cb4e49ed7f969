/*
 * Declares the acquirer contact address container, the "AcqCctAddr" element, as a flat set of text
 * fields. Company name, city, postal code, country and phone are mandatory in any direction. The
 * contact names, e-mail, fax, postal box and street parts are optional. Every field shares one
 * character pattern and differs only in its length cap, so the class has no behaviour beyond its
 * annotations.
 */
using System.ComponentModel.DataAnnotations;

using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container
{
    [Ep2XmlItem(Name = "AcqCctAddr")]
    public class AcquirerContactAddress : Ep2Container
    {
        /// <summary>
        /// The pattern admits only U+0000 to U+007E and U+00A0 to U+00FF. It rejects U+007F to
        /// U+009F and anything above U+00FF, and the * lets an empty string through.
        /// </summary>
        [StringLength(48)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "City")]
        public string City { get; set; }

        /// <summary>
        /// StringLength and RegularExpression both accept null, so whether a mandatory field is
        /// present is governed by Ep2ConditionCode and not by these checks.
        /// </summary>
        [StringLength(48)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CompName")]
        public string CompanyName { get; set; }

        [StringLength(48)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "CctFamN")]
        public string ContactFamilyName { get; set; }

        [StringLength(48)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "CctFrstN")]
        public string ContactFirstName { get; set; }

        [StringLength(48)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "Cntry")]
        public string Country { get; set; }

        /// <summary>
        /// E-mail has the longest cap in this container, 80 characters. The pattern only limits the
        /// character set and does not check address syntax.
        /// </summary>
        [StringLength(80)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "EMail")]
        public string Email { get; set; }

        [StringLength(20)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "FaxNo")]
        public string Fax { get; set; }

        [StringLength(20)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "PhoneNo")]
        public string Phone { get; set; }

        [StringLength(30)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "PBox")]
        public string PostalBox { get; set; }

        /// <summary>
        /// Postal code is capped at 12 characters and may contain letters, since only the shared
        /// character-range pattern applies to it.
        /// </summary>
        [StringLength(12)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "PC")]
        public string PostalCode { get; set; }

        [StringLength(48)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "StreetName")]
        public string StreetName { get; set; }

        /// <summary>
        /// Street number is a string of up to 16 characters, so non-numeric house numbers are
        /// accepted.
        /// </summary>
        [StringLength(16)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "StreetNum")]
        public string StreetNumber { get; set; }
    }
}
