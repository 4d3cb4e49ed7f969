/*
 * Describes a merchant's contact address as plain properties with no logic of its own; every rule
 * is an attribute read by whatever validates or serialises the object. Each property pairs an
 * Ep2XmlItem tag with a condition code, and every string also gets a length cap and the same
 * character pattern.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container
{
    /// <summary>
    /// Company name, city, postal code and country code are TagMandatory, while the person, phone,
    /// email, postal box and street fields are Optional.
    /// </summary>
    [Ep2XmlItem(Name = "MctCctAddr")]
    public class MerchantContactAddress : Ep2Container
    {
        /// <summary>
        /// The pattern accepts U+0000 to U+007E and U+00A0 to U+00FF, so DEL, the C1 controls and
        /// anything beyond Latin-1 fail; the | in the brackets is a literal character already
        /// inside the first range. A null or empty value passes both this check and StringLength.
        /// </summary>
        [Ep2XmlItem(Name = "MctCity")]
        [StringLength(48)]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviations.None)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string City { get; set; }

        [Ep2XmlItem(Name = "MctCompName")]
        [StringLength(48)]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviations.None)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string CompanyName { get; set; }

        [Ep2XmlItem(Name = "MctCctFamN")]
        [StringLength(48)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string ContactFamilyName { get; set; }

        [Ep2XmlItem(Name = "MctCctFrstN")]
        [StringLength(48)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string ContactFirstName { get; set; }

        /// <summary>
        /// Not nullable, so an unset value reads as 0; that lies inside Range(0, 999), so the range
        /// check cannot tell a missing code from zero.
        /// </summary>
        [Ep2XmlItem(Name = "MctCntryCode")]
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviations.None)]
        public short CountryCode { get; set; }

        /// <summary>
        /// At 80 characters this is the longest field here; the pattern checks only which
        /// characters appear, not the form of the address.
        /// </summary>
        [Ep2XmlItem(Name = "MctEMail")]
        [StringLength(80)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string Email { get; set; }

        [Ep2XmlItem(Name = "MctFax")]
        [StringLength(20)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string Fax { get; set; }

        [Ep2XmlItem(Name = "MctMobile")]
        [StringLength(20)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string Mobile { get; set; }

        [Ep2XmlItem(Name = "MctPhone")]
        [StringLength(20)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string Phone { get; set; }

        [Ep2XmlItem(Name = "MctPBox")]
        [StringLength(30)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string PostalBox { get; set; }

        /// <summary>
        /// Capped at 12 characters; letters and spaces pass, since only the character set is
        /// checked.
        /// </summary>
        [Ep2XmlItem(Name = "MctPC")]
        [StringLength(12)]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any, Deviations.None)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string PostalCode { get; set; }

        [Ep2XmlItem(Name = "MctStreetName")]
        [StringLength(48)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string StreetName { get; set; }

        /// <summary>
        /// Kept as text of up to 16 characters, so a value such as 12a fits.
        /// </summary>
        [Ep2XmlItem(Name = "MctStreetNum")]
        [StringLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string StreetNumber { get; set; }
    }
}
