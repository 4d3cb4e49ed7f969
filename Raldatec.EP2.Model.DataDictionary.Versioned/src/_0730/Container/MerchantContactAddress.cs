/*
 * Models a merchant contact address as thirteen properties: twelve strings and a numeric country
 * code. Each carries DataAnnotations length, range or character-set limits and is tagged with
 * Ep2XmlItem and Ep2ConditionCode attributes. Four are TagMandatory (city, company name, country
 * code and postal code) and the rest are Optional.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container
{
    /// <summary>
    /// The strings use two character sets. Names, city, postal code, street name and email take the
    /// wide set: ASCII from U+0000 to tilde, then Latin-1 Supplement through Latin Extended-B,
    /// Greek and Cyrillic, Hebrew, Latin Extended Additional, General Punctuation and Currency
    /// Symbols. Both "Zürich" and "Αθήνα" pass it. Fax, mobile, phone, postal box and street number
    /// take the narrow set of ASCII plus U+00A0 to U+00FF, where "Zürich" passes but "Αθήνα" fails.
    /// Both sets leave out U+007F to U+009F. Maximum lengths run from 12 for postal code to 80 for
    /// email. CountryCode is a non-nullable short, so when unset it reads 0, which Range(0, 999)
    /// accepts. None of these annotations rejects a null string, so a TagMandatory string left null
    /// is not caught by them.
    /// </summary>
    [Ep2XmlItem(Name = "MctCctAddr")]
    public class MerchantContactAddress : Ep2Container
    {
        /// <summary>
        /// EPAS3280: Contact address city 
        /// </summary>
        [StringLength(48)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u024F|\u0370-\u04FF|\u0590-\u05FF|\u1E00-\u1EFF|\u2000-\u206F|\u20A0-\u20CF]*$")]
        [Ep2XmlItem(Name = "MctCity")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
        public string City { get; set; }
 
        /// <summary>
        /// EPAS3250: Contact address company name 
        /// </summary>
        [StringLength(48)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u024F|\u0370-\u04FF|\u0590-\u05FF|\u1E00-\u1EFF|\u2000-\u206F|\u20A0-\u20CF]*$")]
        [Ep2XmlItem(Name = "MctCompName")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
        public string CompanyName { get; set; }
 
        /// <summary>
        /// EPAS3340: Contact address family name 
        /// </summary>
        [StringLength(48)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u024F|\u0370-\u04FF|\u0590-\u05FF|\u1E00-\u1EFF|\u2000-\u206F|\u20A0-\u20CF]*$")]
        [Ep2XmlItem(Name = "MctCctFamN")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public string ContactFamilyName { get; set; }
 
        /// <summary>
        /// EPAS3330: Contact address first name 
        /// </summary>
        [StringLength(48)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u024F|\u0370-\u04FF|\u0590-\u05FF|\u1E00-\u1EFF|\u2000-\u206F|\u20A0-\u20CF]*$")]
        [Ep2XmlItem(Name = "MctCctFrstN")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public string ContactFirstName { get; set; }
 
        /// <summary>
        /// EPAS3300: Contact address country code 
        /// </summary>
        [Range(0, 999)]
        [Ep2XmlItem(Name = "MctCntryCode")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
        public short CountryCode { get; set; }
 
        /// <summary>
        /// EPAS3310: Contact address email 
        /// </summary>
        [StringLength(80)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u024F|\u0370-\u04FF|\u0590-\u05FF|\u1E00-\u1EFF|\u2000-\u206F|\u20A0-\u20CF]*$")]
        [Ep2XmlItem(Name = "MctEMail")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public string Email { get; set; }
 
        /// <summary>
        /// Contact address fax 
        /// </summary>
        [StringLength(20)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2XmlItem(Name = "MctFax")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public string Fax { get; set; }
 
        /// <summary>
        /// Contact address mobile 
        /// </summary>
        [StringLength(20)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2XmlItem(Name = "MctMobile")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public string Mobile { get; set; }
 
        /// <summary>
        /// Contact address phone 
        /// </summary>
        [StringLength(20)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2XmlItem(Name = "MctPhone")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public string Phone { get; set; }
 
        /// <summary>
        /// Contact address postal box 
        /// </summary>
        [StringLength(30)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2XmlItem(Name = "MctPBox")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public string PostalBox { get; set; }
 
        /// <summary>
        /// Contact address postal code 
        /// </summary>
        [StringLength(12)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u024F|\u0370-\u04FF|\u0590-\u05FF|\u1E00-\u1EFF|\u2000-\u206F|\u20A0-\u20CF]*$")]
        [Ep2XmlItem(Name = "MctPC")]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
        public string PostalCode { get; set; }
 
        /// <summary>
        /// Contact address street name 
        /// </summary>
        [StringLength(48)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u024F|\u0370-\u04FF|\u0590-\u05FF|\u1E00-\u1EFF|\u2000-\u206F|\u20A0-\u20CF]*$")]
        [Ep2XmlItem(Name = "MctStreetName")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public string StreetName { get; set; }
 
        /// <summary>
        /// Contact address street number 
        /// </summary>
        [StringLength(16)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2XmlItem(Name = "MctStreetNum")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public string StreetNumber { get; set; }
    }
}
