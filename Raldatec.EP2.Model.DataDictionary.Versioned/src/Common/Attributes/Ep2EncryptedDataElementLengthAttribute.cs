/*
 * Validates the lengths inside an encrypted data element property holding either a string or a
 * byte array. IsValid chooses a helper by the value's runtime type. The helper checks the
 * ciphertext limit and then the plaintext limit, and returns only the first failure. Its member
 * name points at the failing part, as Name.Ciphertext or Name.Plaintext.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class Ep2EncryptedDataElementLengthAttribute : ValidationAttribute
    {
        /// <summary>
        /// Zero or a negative value disables this limit, since the checks require a positive
        /// maximum.
        /// </summary>
        public int CiphertextMaxLength { get; set; }
        public int PlaintextMaxLength { get; set; }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            // A null property passes; presence is not checked here.
            if (value == null)
            {
                return ValidationResult.Success;
            }

            Ep2EncryptedDataElement<string> encryptedAsString = value as Ep2EncryptedDataElement<string>;
            if (encryptedAsString != null)
            {
                return ValidateStringLength(encryptedAsString, validationContext.DisplayName);
            }

            Ep2EncryptedDataElement<byte[]> encryptedAsByteArray = value as Ep2EncryptedDataElement<byte[]>;
            if (encryptedAsByteArray != null)
            {
                return ValidateByteArrayLength(encryptedAsByteArray, validationContext.DisplayName);
            }

            // Any other value type is a misuse of the attribute and throws, so it surfaces as an
            // exception from validation instead of a result.
            throw new Exception(string.Format("{0}: Attribute {1} can only be used on {2} or {3} properties, but was used on a {4} property.", validationContext.DisplayName, this.GetType().FullName, typeof(Ep2EncryptedDataElement<string>).FullName, typeof(Ep2EncryptedDataElement<byte[]>).FullName, value.GetType()));
        }

        private ValidationResult ValidateStringLength(Ep2EncryptedDataElement<string> encryptedElement, string displayName)
        {
            // A null part is skipped. Example: CiphertextMaxLength 16 with a 20-character
            // ciphertext gives 16 < 20, so it fails with the message "20 is too large. Maximum
            // length is 16".
            if (encryptedElement.Ciphertext != null && this.CiphertextMaxLength > 0 && this.CiphertextMaxLength < encryptedElement.Ciphertext.Length)
            {
                return new ValidationResult(string.Format("{0} is too large. Maximum length is {1}", encryptedElement.Ciphertext.Length, this.CiphertextMaxLength), new[] { $"{displayName}.Ciphertext" });
            }

            // Reached only when the ciphertext passed, so at most one result comes back.
            if (encryptedElement.Plaintext != null && this.PlaintextMaxLength > 0 && this.PlaintextMaxLength < encryptedElement.Plaintext.Length)
            {
                return new ValidationResult(string.Format("{0} is too large. Maximum length is {1}", encryptedElement.Plaintext.Length, this.PlaintextMaxLength), new[] { $"{displayName}.Plaintext" });
            }

            return ValidationResult.Success;
        }

        /// <summary>
        /// Same rules as the string version, with Length counting bytes instead of characters.
        /// </summary>
        private ValidationResult ValidateByteArrayLength(Ep2EncryptedDataElement<byte[]> encryptedElement, string displayName)
        {
            if (encryptedElement.Ciphertext != null && this.CiphertextMaxLength > 0 && this.CiphertextMaxLength < encryptedElement.Ciphertext.Length)
            {
                return new ValidationResult(string.Format("{0} is too large. Maximum length is {1}", encryptedElement.Ciphertext.Length, this.CiphertextMaxLength), new[] { $"{displayName}.Ciphertext" });
            }

            if (encryptedElement.Plaintext != null && this.PlaintextMaxLength > 0 && this.PlaintextMaxLength < encryptedElement.Plaintext.Length)
            {
                return new ValidationResult(string.Format("{0} is too large. Maximum length is {1}", encryptedElement.Plaintext.Length, this.PlaintextMaxLength), new[] { $"{displayName}.Plaintext" });
            }

            return ValidationResult.Success;
        }
    }
}
