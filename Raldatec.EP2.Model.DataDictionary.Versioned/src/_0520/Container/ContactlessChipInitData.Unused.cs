/*
 * Describes a container of contactless chip initialisation values for the 0520 data dictionary,
 * declared purely through attributes. Each property carries an element name and a condition code,
 * and the two dates also carry a date-format check. All five properties are tagged Mandatory with
 * Direction.Any, and the class carries its own element name so it can sit as a nested container.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container
{
    [Ep2XmlItem(Name = XmlElementName.ContactlessChipInitData)]
    public class ContactlessChipInitData : Ep2Container
    {
        /// <summary>
        /// Stored as text and checked against DateTimeFormat.LocalDate; ApplicationExpiryDate below
        /// uses the same format.
        /// </summary>
        [ValidateDateTimeOffset(DateTimeFormat.LocalDate)]
        [Ep2XmlItem(Name = XmlElementName.ApplicationEffectiveDate)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public string ApplicationEffectiveDate { get; set; }

        [ValidateDateTimeOffset(DateTimeFormat.LocalDate)]
        [Ep2XmlItem(Name = XmlElementName.ApplicationExpiryDate)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public string ApplicationExpiryDate { get; set; }

        /// <summary>
        /// Raw bytes with no MaxLength, so the shown attributes put no size bound on this value.
        /// </summary>
        [Ep2XmlItem(Name = XmlElementName.ApplicationVersionNumber)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public byte[] ApplicationVersionNumber { get; set; }

        [Ep2XmlItem(Name = XmlElementName.ApplicationUsageControl)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public byte[] ApplicationUsageControl { get; set; }

        [Ep2XmlItem(Name = XmlElementName.IssuerAuthenticationDataPresent)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public EBoolean IssuerAuthenticationDataPresent { get; set; }
    }
}
