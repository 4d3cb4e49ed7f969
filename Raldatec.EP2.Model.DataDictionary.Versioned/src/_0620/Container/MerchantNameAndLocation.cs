using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container
{
    /// <summary>
    /// Each property maps to the XML subtag named in its Ep2XmlItem attribute, and DataAnnotations
    /// length and pattern checks run against the property values. The StringLength limits here are
    /// the local acceptance caps, and several are larger than the lengths EP2 itself handles. For
    /// example, City accepts up to 48 characters here while EP2 rejects more than 20, so a value
    /// that passes this model can still be refused downstream. Every text field shares one pattern
    /// that allows characters from U+0000 to U+007E and from U+00A0 to U+00FF. Inside the brackets
    /// the '|' is a literal character, not an alternation, and it already lies within the first
    /// range. Because the pattern ends in '*', an empty string matches. CountryCode is a
    /// non-nullable short, so when the value is not set it is 0, and Range(0, 999) accepts that
    /// default. Country has no length check at this layer.
    /// </summary>
    [Ep2XmlItem(Name = "MctNameLoc")]
    public class MerchantNameAndLocation : Ep2Container
    {
        /// <summary>
        /// 
        /// Mandatory in ST07 and BX07
        /// Optional in every other transaction
        /// If repeated, the rightmost occurrence shall prevail.
        /// If length is 0 (zero), the entry is treated as if subfield tag was not present.
        /// If larger than 48, EP2 responds with an already present (ST07) or an invalid (every other transaction) value.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MctAddInfo")]
        [StringLength(128)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string AdditionalInfo { get; set; }
            
        /// <summary>
        /// Merchant City
        /// 
        /// Mandatory in ST07 and BX07
        /// Optional in every other transaction
        /// If repeated, the rightmost occurrence shall prevail.
        /// If larger than 20, EP2 responds with an already present (ST07) or an invalid (every other transaction) value.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MctCity")]
        [StringLength(48)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string City { get; set; }
            
        /// <summary>
        /// Merchant Company Name.
        /// If possible, merchant Legal Name.
        /// 
        /// Mandatory in ST07 and BX07
        /// Optional in every other transaction
        /// If repeated, the rightmost occurrence shall prevail.
        /// If larger than 22, EP2 truncates the received value to 22 bytes without issuing an error.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MctCompName")]
        [StringLength(48)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string CompanyName { get; set; }
            
        /// <summary>
        /// Merchant Country as per ISO 3166
        /// 
        /// Mandatory in LTU transactions.
        /// Not sent to external systems for any other transactions.
        /// If repeated, the rightmost occurrence shall prevail.
        /// Its length is fixed (2) it shall not require further validations.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "MctCntry")]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string Country { get; set; }
            
        /// <summary>
        /// Merchant Country Code as per ISO-3166-1 encoded as an NUMERIC
        /// 
        /// Mandatory in ST07
        /// Not Used by APIs other than ST07
        /// If repeated, the rightmost occurrence shall prevail.
        /// If not present, EP2 sets it to 0
        /// Its length is fixed (3) it shall not require further validations.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MctCntryCode")]
        [Range(0, 999)]
        public short CountryCode { get; set; }
            
        /// <summary>
        /// Postal Box
        /// 
        /// Mandatory in ST07 
        /// Optional in every other transaction
        /// If repeated, the rightmost occurrence shall prevail.
        /// If larger than 20, EP2 responds with an already present (ST07) or an invalid (every other transaction) value.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MctPBox")]
        [StringLength(30)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string PostalBox { get; set; }
            
        /// <summary>
        /// Postal Code
        /// 
        /// Mandatory in ST07 and BX07
        /// Optional in every other transaction
        /// If repeated, the rightmost occurrence shall prevail.
        /// If larger than 10, EP2 responds with an already present (ST07) or an invalid (every other transaction) value.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MctPC")]
        [StringLength(12)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string PostalCode { get; set; }
            
        /// <summary>
        /// Merchant Street Name
        /// 
        /// Mandatory in ST07
        /// Optional in: AV08, MCHK, MSCK and ASCK (for those countries that are configured to receive it)
        /// If repeated, the rightmost occurrence shall prevail.
        /// If larger than 22, EP2 responds with an invalid value.
        /// If absent, EP2 adds Blanks.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MctStreetName")]
        [StringLength(48)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string StreetName { get; set; }
            
        /// <summary>
        /// Merchant Street Number
        /// 
        /// Mandatory in ST07 
        /// Optional in every other transaction
        /// If repeated, the rightmost occurrence shall prevail.
        /// If larger than 6, EP2 responds with an invalid (ST07) or an already present (MCHK, MSHK, ASHK, AV08) value.
        /// If absent, EP2 adds Blanks.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
        [Ep2XmlItem(Name = "MctStreetNum")]
        [StringLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string StreetNumber { get; set; }
    }
}
