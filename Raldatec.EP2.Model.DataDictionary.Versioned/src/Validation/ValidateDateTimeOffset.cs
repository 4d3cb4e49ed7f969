/*
 * Validation attribute that accepts null, values whose string form is empty, and otherwise only
 * values whose string form parses exactly in the constructor's format under the invariant culture;
 * with "yyyyMMdd", a month of 13 or a value with dashes fails.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned.Validation
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Globalization;

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
    public class ValidateDateTimeOffset : ValidationAttribute
    {
        private readonly string format;

        public ValidateDateTimeOffset(string format)
        {
            this.format = format;
        }

        public override bool IsValid(object value)
        {
            DateTimeOffset parsed;
            return value == null || value.ToString().Equals(string.Empty) ||
                   DateTimeOffset.TryParseExact(
                       value.ToString(),
                       this.format,
                       CultureInfo.InvariantCulture,
                       DateTimeStyles.None,
                       out parsed);
        }
    }
}
