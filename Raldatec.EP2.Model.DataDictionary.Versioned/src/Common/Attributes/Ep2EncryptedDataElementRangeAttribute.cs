/*
 * Validates that the plaintext of an encrypted long or nullable long property lies between Minimum
 * and Maximum, both inclusive. IsValid dispatches on the runtime type to one of two helpers. A
 * failure names the member as the display name plus .Plaintext, or plus .Plaintext.Value for the
 * nullable form.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class Ep2EncryptedDataElementRangeAttribute : ValidationAttribute
    {
        /// <summary>
        /// Both bounds default to 0, so an attribute that sets neither accepts only a plaintext of
        /// 0.
        /// </summary>
        public long Minimum { get; set; }
        public long Maximum { get; set; }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            // A null element passes.
            if (value == null)
            {
                return ValidationResult.Success;
            }

            Ep2EncryptedDataElement<long> encryptedDataElementLong = value as Ep2EncryptedDataElement<long>;
            if (encryptedDataElementLong != null)
            {
                return ValidateLong(encryptedDataElementLong, validationContext);
            }

            Ep2EncryptedDataElement<long?> encryptedDataElementNullableLong = value as Ep2EncryptedDataElement<long?>;
            if (encryptedDataElementNullableLong != null)
            {
                return ValidateNullableLong(encryptedDataElementNullableLong, validationContext);
            }

            // Any other element type throws rather than returning a result.
            throw new ArgumentOutOfRangeException(string.Format("{0}: Attribute {1} can only be used on {2} or {3} properties, but was used on a {4} property.", validationContext.DisplayName, GetType().FullName, typeof(Ep2EncryptedDataElement<long>).FullName, typeof(Ep2EncryptedDataElement<long?>).FullName, value.GetType()));
        }

        private ValidationResult ValidateNullableLong(Ep2EncryptedDataElement<long?> encryptedDataElementNullableLong, ValidationContext validationContext)
        {
            // A missing nullable plaintext counts as nothing to check and passes.
            if (encryptedDataElementNullableLong.Plaintext == null)
            {
                return ValidationResult.Success;
            }

            // Example: with Minimum 1 and Maximum 999, a plaintext of 999 passes and 1000 fails.
            if (encryptedDataElementNullableLong.Plaintext.Value >= Minimum &&
                encryptedDataElementNullableLong.Plaintext.Value <= Maximum)
            {
                return ValidationResult.Success;
            }

            return new ValidationResult(string.Format("{0} does not fall within Range of min: {1}, max: {2}", string.Format("{0}.Plaintext.Value", validationContext.DisplayName),
                    Minimum,
                    Maximum), new[] { string.Format("{0}.Plaintext.Value", validationContext.DisplayName) });
        }

        private ValidationResult ValidateLong(Ep2EncryptedDataElement<long> encryptedDataElementLong, ValidationContext validationContext)
        {
            // A non-nullable plaintext is always compared, so an unset value of 0 fails when
            // Minimum is above 0.
            if (encryptedDataElementLong.Plaintext >= Minimum &&
                encryptedDataElementLong.Plaintext <= Maximum)
            {
                return ValidationResult.Success;
            }

            return new ValidationResult(string.Format("{0} does not fall within Range of min: {1}, max: {2}", string.Format("{0}.Plaintext", validationContext.DisplayName),
                    Minimum,
                    Maximum), new[] { string.Format("{0}.Plaintext", validationContext.DisplayName) });
        }
    }
}
