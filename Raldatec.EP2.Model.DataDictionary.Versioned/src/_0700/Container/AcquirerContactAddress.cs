/*
 * Describes the version 0700 acquirer contact address container as string properties, each mapped
 * to an XML element and checked by a length limit and a character pattern. City, company name,
 * country, phone and postal code are mandatory; the contact names, email, fax, postal box and
 * street fields are optional.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container
{
    [Ep2XmlItem(Name = "AcqCctAddr")]
    public class AcquirerContactAddress : Ep2Container
    {
        [Ep2XmlItem(Name = "City")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [StringLength(48)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u024F|\u0370-\u04FF|\u0590-\u05FF|\u1E00-\u1EFF|\u2000-\u206F|\u20A0-\u20CF]*$")]
        public string City { get; set; }

        [Ep2XmlItem(Name = "CompName")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [StringLength(48)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u024F|\u0370-\u04FF|\u0590-\u05FF|\u1E00-\u1EFF|\u2000-\u206F|\u20A0-\u20CF]*$")]
        public string CompanyName { get; set; }

        [Ep2XmlItem(Name = "CctFamN")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [StringLength(48)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u024F|\u0370-\u04FF|\u0590-\u05FF|\u1E00-\u1EFF|\u2000-\u206F|\u20A0-\u20CF]*$")]
        public string ContactFamilyName { get; set; }

        [Ep2XmlItem(Name = "CctFrstN")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [StringLength(48)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u024F|\u0370-\u04FF|\u0590-\u05FF|\u1E00-\u1EFF|\u2000-\u206F|\u20A0-\u20CF]*$")]
        public string ContactFirstName { get; set; }

        [Ep2XmlItem(Name = "Cntry")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [StringLength(48)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u024F|\u0370-\u04FF|\u0590-\u05FF|\u1E00-\u1EFF|\u2000-\u206F|\u20A0-\u20CF]*$")]
        public string Country { get; set; }

        [Ep2XmlItem(Name = "EMail")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [StringLength(80)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u024F|\u0370-\u04FF|\u0590-\u05FF|\u1E00-\u1EFF|\u2000-\u206F|\u20A0-\u20CF]*$")]
        public string Email { get; set; }

        [Ep2XmlItem(Name = "FaxNo")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [StringLength(20)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        public string Fax { get; set; }

        [Ep2XmlItem(Name = "PhoneNo")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [StringLength(20)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        public string Phone { get; set; }

        [Ep2XmlItem(Name = "PBox")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [StringLength(30)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        public string PostalBox { get; set; }

        [Ep2XmlItem(Name = "PC")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [StringLength(12)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u024F|\u0370-\u04FF|\u0590-\u05FF|\u1E00-\u1EFF|\u2000-\u206F|\u20A0-\u20CF]*$")]
        public string PostalCode { get; set; }

        [Ep2XmlItem(Name = "StreetName")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [StringLength(48)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u024F|\u0370-\u04FF|\u0590-\u05FF|\u1E00-\u1EFF|\u2000-\u206F|\u20A0-\u20CF]*$")]
        public string StreetName { get; set; }

        [Ep2XmlItem(Name = "StreetNum")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional)]
        [StringLength(16)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        public string StreetNumber { get; set; }
    }
}
