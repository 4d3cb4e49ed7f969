/*
 * Describes a merchant contact's postal and communication details as a container of text
 * properties plus a numeric country code, with every rule carried as attributes and no logic of
 * its own. The DataAnnotations attributes bound each value's length, characters or range.
 * Ep2ConditionCode pairs each property with a condition code for Direction.Any, and Ep2XmlItem
 * gives the class and every property a short tag name. Whatever reads these attributes decides
 * when and how they are enforced.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;

using Raldatec.EP2.Common;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container
{
    [Ep2XmlItem(Name = "MctCctAddr")]
    public class MerchantContactAddress : Ep2Container
    {
        /// <summary>
        /// The pattern is anchored and ends in *, so an empty string matches. The bracket admits
        /// ASCII up to tilde plus the Latin-1, Latin Extended, Greek, Cyrillic, Hebrew, Latin
        /// Extended Additional, General Punctuation and Currency Symbols blocks. The same class
        /// recurs on every free-text property here.
        /// </summary>
        [StringLength(48), RegularExpression(@"^[\u0000-\u007E|\u00A0-\u024F|\u0370-\u04FF|\u0590-\u05FF|\u1E00-\u1EFF|\u2000-\u206F|\u20A0-\u20CF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MctCity")]
        public string City { get; set; }

        [StringLength(48), RegularExpression(@"^[\u0000-\u007E|\u00A0-\u024F|\u0370-\u04FF|\u0590-\u05FF|\u1E00-\u1EFF|\u2000-\u206F|\u20A0-\u20CF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MctCompName")]
        public string CompanyName { get; set; }

        [StringLength(48), RegularExpression(@"^[\u0000-\u007E|\u00A0-\u024F|\u0370-\u04FF|\u0590-\u05FF|\u1E00-\u1EFF|\u2000-\u206F|\u20A0-\u20CF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "MctCctFamN")]
        public string ContactFamilyName { get; set; }

        [StringLength(48), RegularExpression(@"^[\u0000-\u007E|\u00A0-\u024F|\u0370-\u04FF|\u0590-\u05FF|\u1E00-\u1EFF|\u2000-\u206F|\u20A0-\u20CF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "MctCctFrstN")]
        public string ContactFirstName { get; set; }

        /// <summary>
        /// A short defaults to 0, which lies inside 0 to 999, so a CountryCode that is never
        /// assigned still passes this Range check even though its tag is marked TagMandatory.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MctCntryCode")]
        public short CountryCode { get; set; }

        [StringLength(80), RegularExpression(@"^[\u0000-\u007E|\u00A0-\u024F|\u0370-\u04FF|\u0590-\u05FF|\u1E00-\u1EFF|\u2000-\u206F|\u20A0-\u20CF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "MctEMail")]
        public string Email { get; set; }

        [StringLength(20), RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "MctFax")]
        public string Fax { get; set; }

        [StringLength(20), RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "MctMobile")]
        public string Mobile { get; set; }

        [StringLength(20), RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "MctPhone")]
        public string Phone { get; set; }

        [StringLength(30), RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "MctPBox")]
        public string PostalBox { get; set; }

        [StringLength(12), RegularExpression(@"^[\u0000-\u007E|\u00A0-\u024F|\u0370-\u04FF|\u0590-\u05FF|\u1E00-\u1EFF|\u2000-\u206F|\u20A0-\u20CF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MctPC")]
        public string PostalCode { get; set; }

        [StringLength(48), RegularExpression(@"^[\u0000-\u007E|\u00A0-\u024F|\u0370-\u04FF|\u0590-\u05FF|\u1E00-\u1EFF|\u2000-\u206F|\u20A0-\u20CF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "MctStreetName")]
        public string StreetName { get; set; }

        [StringLength(16), RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "MctStreetNum")]
        public string StreetNumber { get; set; }
    }
}
