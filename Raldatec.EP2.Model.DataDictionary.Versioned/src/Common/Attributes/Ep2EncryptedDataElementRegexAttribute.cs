/*
 * Checks the plaintext of an encrypted string property against the pattern in Regex. Null elements
 * and null plaintext pass, and the attribute throws when it sits on any other type.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Text.RegularExpressions;

namespace Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class Ep2EncryptedDataElementRegexAttribute : ValidationAttribute
    {
        public string Regex { get; set; }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            if (value == null)
            {
                return ValidationResult.Success;
            }

            Ep2EncryptedDataElement<string> encryptedElement = value as Ep2EncryptedDataElement<string>;
            if (encryptedElement == null)
            {
                throw new ArgumentOutOfRangeException(string.Format("{0}: Attribute {1} can only be used on {2} properties, but was used on a {3} property.", validationContext.DisplayName, GetType().FullName, typeof(Ep2EncryptedDataElement<string>).FullName, value.GetType()));
            }

            if (encryptedElement.Plaintext == null)
            {
                return ValidationResult.Success;
            }

            // The pattern is compiled on every call. IsMatch succeeds on a match anywhere unless
            // the pattern is anchored: [0-9]+ accepts "a1", while ^[0-9]+$ rejects it.
            Regex regex = new Regex(this.Regex);
            if (!regex.IsMatch(encryptedElement.Plaintext))
            {
                // The member name points at the Plaintext part of the property.
                return (new ValidationResult(string.Format("{0} does not match Regex {1}",
                    $"{validationContext.DisplayName}.Plaintext", this.Regex), new[] { $"{validationContext.DisplayName}.Plaintext" }));
            }

            return ValidationResult.Success;
        }
    }
}
