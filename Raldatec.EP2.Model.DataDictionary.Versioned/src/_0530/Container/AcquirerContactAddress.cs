/*
 * Models the acquirer contact address container "AcqCctAddr", the element name that
 * AcquirerInitServerData uses for its contact-address property. Each string property maps to an
 * XML element. Each is limited by StringLength and restricted to the same Latin-1 character
 * pattern. City, company name, country, phone and postal code are Mandatory, while contact names,
 * email, fax, postal box and street details are Optional.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container
{
    [Ep2XmlItem(Name = "AcqCctAddr")]
    public class AcquirerContactAddress : Ep2Container
    {

        [Ep2XmlItem(Name = "City")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [StringLength(48)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string City { get; set; }


        [Ep2XmlItem(Name = "CompName")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [StringLength(48)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string CompanyName { get; set; }


        [Ep2XmlItem(Name = "CctFamN")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [StringLength(48)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string ContactFamilyName { get; set; }


        [Ep2XmlItem(Name = "CctFrstN")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [StringLength(48)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string ContactFirstName { get; set; }


        [Ep2XmlItem(Name = "Cntry")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [StringLength(48)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string Country { get; set; }


        [Ep2XmlItem(Name = "EMail")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [StringLength(80)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string Email { get; set; }


        [Ep2XmlItem(Name = "FaxNo")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [StringLength(20)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string Fax { get; set; }


        [Ep2XmlItem(Name = "PhoneNo")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [StringLength(20)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string Phone { get; set; }


        [Ep2XmlItem(Name = "PBox")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [StringLength(30)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string PostalBox { get; set; }


        [Ep2XmlItem(Name = "PC")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [StringLength(12)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string PostalCode { get; set; }


        [Ep2XmlItem(Name = "StreetName")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [StringLength(48)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string StreetName { get; set; }


        [Ep2XmlItem(Name = "StreetNum")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [StringLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string StreetNumber { get; set; }


    }
}
