using System.ComponentModel.DataAnnotations;
using System.Linq;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container
{
    /// <summary>
    /// Acquirer Contact Address.
    /// </summary>
    [Ep2XmlItem(Name = "AcqCctAddr")]
    public class AcquirerContactAddress : Ep2Container
    {
        /// <summary>
        /// City.
        /// </summary>
        [Ep2XmlItem(Name = "City")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [StringLength(48)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string City { get; set; }

        /// <summary>
        /// Company Name (Shop).
        /// </summary>
        [Ep2XmlItem(Name = "CompName")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [StringLength(48)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string CompanyName { get; set; }

        /// <summary>
        /// Contact Family Name.
        /// </summary>
        [Ep2XmlItem(Name = "CctFamN")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [StringLength(48)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string ContactFamilyName { get; set; }

        /// <summary>
        /// Contact First Name.
        /// </summary>
        [Ep2XmlItem(Name = "CctFrstN")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [StringLength(48)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string ContactFirstName { get; set; }

        /// <summary>
        /// Country Code of the Acquirer.
        /// </summary>
        [Ep2XmlItem(Name = "Cntry")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [StringLength(48)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string Country { get; set; }

        /// <summary>
        /// E-mail contact information.
        /// </summary>
        [Ep2XmlItem(Name = "EMail")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [StringLength(80)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string Email { get; set; }

        /// <summary>
        /// Fax contact information.
        /// </summary>
        [Ep2XmlItem(Name = "FaxNo")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [StringLength(20)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string Fax { get; set; }

        /// <summary>
        /// Telephone contact information.
        /// </summary>
        [Ep2XmlItem(Name = "PhoneNo")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [StringLength(20)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string Phone { get; set; }

        /// <summary>
        /// Postal Box Number.
        /// </summary>
        [Ep2XmlItem(Name = "PBox")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [StringLength(30)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string PostalBox { get; set; }

        /// <summary>
        /// Postal Code.
        /// </summary>
        [Ep2XmlItem(Name = "PC")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [StringLength(12)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string PostalCode { get; set; }

        /// <summary>
        /// Street Name.
        /// </summary>
        [Ep2XmlItem(Name = "StreetName")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [StringLength(48)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string StreetName { get; set; }

        /// <summary>
        /// Street Number.
        /// </summary>
        [Ep2XmlItem(Name = "StreetNum")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [StringLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        public string StreetNumber { get; set; }
    }
}
