/*
 * Holds a merchant's contact address as an Ep2Container whose checks are all declared as
 * attributes. Every string field uses the same pattern, ^[REGEX_EP2ANS]*$, with a StringLength
 * limit that varies per field: 80 for Email, 48 for city, company, contact names and street name,
 * 30 for the postal box, 20 for fax, mobile and phone, 16 for street number and 12 for postal
 * code. City, CompanyName, CountryCode and PostalCode are TagMandatory. The rest are Optional, and
 * all apply in any Direction.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.Common;


namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container
{
    /// <summary>
    /// CountryCode is the only numeric field and a non-nullable short, so it always carries a
    /// value, 0 when never assigned, which is checked against the MIN_VALUE_COUNTRY_CODE to
    /// MAX_VALUE_COUNTRY_CODE range. Email has no address-format check beyond the character class
    /// and its 80-character limit. Because the pattern uses * and RegularExpressionAttribute
    /// accepts null and empty strings, an empty City or PostalCode passes these attributes. Their
    /// presence is expressed only through the TagMandatory condition code.
    /// </summary>
    [Ep2XmlItem(Name = "MctCctAddr")]
    public class MerchantContactAddress : Ep2Container
    {
        /// <summary>
        /// [Tm] Data type ans..48.
        /// </summary>
        [System.ComponentModel.DataAnnotations.StringLength(48)]
        [System.ComponentModel.DataAnnotations.RegularExpression(@"^[" + Constants.REGEX_EP2ANS + "]*$")]        // ANS..48 ISO8859-(1|2|7|15)
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MctCity")]
        public string City { get; set; }

        /// <summary>
        /// [Tm] Data type  ans..48.
        /// </summary>
        [System.ComponentModel.DataAnnotations.StringLength(48)]
        [System.ComponentModel.DataAnnotations.RegularExpression(@"^[" + Constants.REGEX_EP2ANS + "]*$")]        // ANS..48 ISO8859-(1|2|7|15)
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MctCompName")]
        public string CompanyName { get; set; }

        /// <summary>
        /// [C] Data type ans..48.
        /// </summary>
        [System.ComponentModel.DataAnnotations.StringLength(48)]
        [System.ComponentModel.DataAnnotations.RegularExpression(@"^[" + Constants.REGEX_EP2ANS + "]*$")]        // ANS..48 ISO8859-(1|2|7|15)
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "MctCctFamN")]
        public string ContactFamilyName { get; set; }

        /// <summary>
        /// [C] Data type  ans..48.
        /// </summary>
        [System.ComponentModel.DataAnnotations.StringLength(48)]
        [System.ComponentModel.DataAnnotations.RegularExpression(@"^[" + Constants.REGEX_EP2ANS + "]*$")]        // ANS..48 ISO8859-(1|2|7|15)
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "MctCctFrstN")]
        public string ContactFirstName { get; set; }

        /// <summary>
        /// [Tm] Data type n..3.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Range(Constants.MIN_VALUE_COUNTRY_CODE, Constants.MAX_VALUE_COUNTRY_CODE)]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MctCntryCode")]
        public short CountryCode { get; set; }

        /// <summary>
        /// [C] Data type ans..80.
        /// </summary>
        [System.ComponentModel.DataAnnotations.StringLength(80)]
        [System.ComponentModel.DataAnnotations.RegularExpression(@"^[" + Constants.REGEX_EP2ANS + "]*$")]        // ANS..80 ISO8859-(1|2|7|15)
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "MctEMail")]
        public string Email { get; set; }

        /// <summary>
        /// [C] Data type ans..20.
        /// </summary>
        [System.ComponentModel.DataAnnotations.StringLength(20)]
        [System.ComponentModel.DataAnnotations.RegularExpression(@"^[" + Constants.REGEX_EP2ANS + "]*$")]        // ANS..20 ISO8859-(1|2|7|15)
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "MctFax")]
        public string Fax { get; set; }

        /// <summary>
        /// [C] Data type ans..20.
        /// </summary>
        [System.ComponentModel.DataAnnotations.StringLength(20)]
        [System.ComponentModel.DataAnnotations.RegularExpression(@"^[" + Constants.REGEX_EP2ANS + "]*$")]        // ANS..20 ISO8859-(1|2|7|15)
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "MctMobile")]
        public string Mobile { get; set; }

        /// <summary>
        /// [C] Data type anp..20.
        /// </summary>
        [System.ComponentModel.DataAnnotations.StringLength(20)]
        [System.ComponentModel.DataAnnotations.RegularExpression(@"^[" + Constants.REGEX_EP2ANS + "]*$")]        // ANS..20 ISO8859-(1|2|7|15)
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "MctPhone")]
        public string Phone { get; set; }

        /// <summary>
        /// [C] Data type ans..30.
        /// </summary>
        [System.ComponentModel.DataAnnotations.StringLength(30)]
        [System.ComponentModel.DataAnnotations.RegularExpression(@"^[" + Constants.REGEX_EP2ANS + "]*$")]        // ANS..30 ISO8859-(1|2|7|15)
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "MctPBox")]
        public string PostalBox { get; set; }

        /// <summary>
        /// [Tm] Data type ans..12.
        /// </summary>
        [System.ComponentModel.DataAnnotations.StringLength(12)]
        [System.ComponentModel.DataAnnotations.RegularExpression(@"^[" + Constants.REGEX_EP2ANS + "]*$")]        // ANS..12 ISO8859-(1|2|7|15)
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MctPC")]
        public string PostalCode { get; set; }

        /// <summary>
        /// [C] Data type ans..48.
        /// </summary>
        [System.ComponentModel.DataAnnotations.StringLength(48)]
        [System.ComponentModel.DataAnnotations.RegularExpression(@"^[" + Constants.REGEX_EP2ANS + "]*$")]        // ANS..48 ISO8859-(1|2|7|15)
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "MctStreetName")]
        public string StreetName { get; set; }

        /// <summary>
        /// [C] Data type ans..16.
        /// </summary>
        [System.ComponentModel.DataAnnotations.StringLength(16)]
        [System.ComponentModel.DataAnnotations.RegularExpression(@"^[" + Constants.REGEX_EP2ANS + "]*$")]        // ANS..16 ISO8859-(1|2|7|15)
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "MctStreetNum")]
        public string StreetNumber { get; set; }
    }
}
