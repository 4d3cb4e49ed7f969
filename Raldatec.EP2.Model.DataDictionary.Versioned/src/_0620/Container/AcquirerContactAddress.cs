using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container
{
    /// <summary>
    ///     Kontaktadressen des Akzeptanzanbieters
    /// </summary>
    [Ep2XmlItem(Name = "AcqCctAddr")]
    public class AcquirerContactAddress : Ep2Container
    {
        /// <summary>
        ///     Ort (Stadt) (Unicode ab v05.00.00, 48 characters)
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "City")]
        [StringLength(48)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        public string City { get; set; }

        /// <summary>
        ///     Firmenname (Unicode ab v05.00.00, 48 characters)
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CompName")]
        [StringLength(48)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        public string CompanyName { get; set; }

        /// <summary>
        ///     Familienname des Ansprechpartners (Unicode ab v05.00.00, 48 characters)
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CctFamN")]
        [StringLength(48)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        public string ContactFamilyName { get; set; }

        /// <summary>
        ///     Vorname des Ansprechpartners (Unicode ab v05.00.00, 48 characters)
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CctFrstN")]
        [StringLength(48)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        public string ContactFirstName { get; set; }

        /// <summary>
        ///     Nation (Unicode ab v05.00.00, 48 characters)
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "Cntry")]
        [StringLength(48)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        public string Country { get; set; }

        /// <summary>
        ///     E-Mail-Adresse des Ansprechpartners (Unicode ab v05.00.00, 80 characters)
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "EMail")]
        [StringLength(80)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        public string Email { get; set; }

        /// <summary>
        ///     Faxnummer (Unicode ab v05.00.00, 20 characters)
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "FaxNo")]
        [StringLength(20)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        public string Fax { get; set; }

        /// <summary>
        ///     Telefonnummer (Unicode ab v05.00.00, 20 characters)
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PhoneNo")]
        [StringLength(20)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        public string Phone { get; set; }

        /// <summary>
        ///     Postfach (Unicode ab v05.00.00, 30 characters)
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PBox")]
        [StringLength(30)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        public string PostalBox { get; set; }

        /// <summary>
        ///     Postleitzahl (Unicode ab v05.00.00, 12 characters)
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PC")]
        [StringLength(12)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        public string PostalCode { get; set; }

        /// <summary>
        ///     Straße (Unicode ab v05.00.00, 48 characters)
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "StreetName")]
        [StringLength(48)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        public string StreetName { get; set; }

        /// <summary>
        ///     Hausnummer (Unicode ab v05.00.00, 16 characters)
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "StreetNum")]
        [StringLength(16)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        public string StreetNumber { get; set; }
    }
}
