using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.Common;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container
{
    /// <summary>
    /// Container Acquirer Contact Address.
    /// </summary>
    [Ep2XmlItem(Name = "AcqCctAddr")]
    public class AcquirerContactAddress : Ep2Container
    {
        /// <summary>
        /// City
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "City")]
        [StringLength(48)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        public string City { get; set; }

        /// <summary>
        /// CompanyName
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CompName")]
        [StringLength(48)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        public string CompanyName { get; set; }

        /// <summary>
        /// ContactFamilyName
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CctFamN")]
        [StringLength(48)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        public string ContactFamilyName { get; set; }

        /// <summary>
        /// ContactFirstName
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CctFrstN")]
        [StringLength(48)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        public string ContactFirstName { get; set; }

        /// <summary>
        /// Country
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "Cntry")]
        [StringLength(48)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        public string Country { get; set; }

        /// <summary>
        /// Email
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "EMail")]
        [StringLength(80)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        public string Email { get; set; }

        /// <summary>
        /// Fax
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "FaxNo")]
        [StringLength(20)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        public string Fax { get; set; }

        /// <summary>
        /// Phone
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PhoneNo")]
        [StringLength(20)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        public string Phone { get; set; }

        /// <summary>
        /// PostalBox
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PBox")]
        [StringLength(30)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        public string PostalBox { get; set; }

        /// <summary>
        /// PostalCode
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PC")]
        [StringLength(12)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        public string PostalCode { get; set; }

        /// <summary>
        /// StreetName
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "StreetName")]
        [StringLength(48)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        public string StreetName { get; set; }

        /// <summary>
        /// StreetNumber
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "StreetNum")]
        [StringLength(16)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        public string StreetNumber { get; set; }
    }
}
