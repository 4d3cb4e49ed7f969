/*
 * Holds the effective and expiry dates for contactless magstripe initialisation. It mirrors the
 * two date fields of ContactlessChipInitData but tags both OptionalRepeatConditional instead of
 * Mandatory.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container
{
    [Ep2XmlItem(Name = XmlElementName.ContactlessMagstripeInitData)]
    public class ContactlessMagstripeInitData : Ep2Container
    {
        /// <summary>
        /// Text checked against the DateTimeFormat.LocalDate format, the same check as
        /// ApplicationExpiryDate below.
        /// </summary>
        [ValidateDateTimeOffset(DateTimeFormat.LocalDate)]
        [Ep2XmlItem(Name = XmlElementName.ApplicationEffectiveDate)]
        [Ep2ConditionCode(Ep2ConditionCode.OptionalRepeatConditional, Direction.Any, Deviations.None)]
        public string ApplicationEffectiveDate { get; set; }

        [ValidateDateTimeOffset(DateTimeFormat.LocalDate)]
        [Ep2XmlItem(Name = XmlElementName.ApplicationExpiryDate)]
        [Ep2ConditionCode(Ep2ConditionCode.OptionalRepeatConditional, Direction.Any, Deviations.None)]
        public string ApplicationExpiryDate { get; set; }
    }
}
