/*
 * Builds an Ep2EncryptedDataElement<string> for AutoMapper from an ExpirationDate or a string. An
 * ExpirationDate is first formatted to text by an Ep2ExpirationDateConverter using the injected
 * internationalization configuration. Both paths then meet in one helper that turns the text into
 * padded compressed-numeric hex and into bytes. A null source yields null.
 */
using Raldatec.EP2.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.ModelRepository.Contract;
using AutoMapper;

namespace Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter
{
    public class CompressedNumericToEncryptedItemConverter : ITypeConverter<ExpirationDate, Ep2EncryptedDataElement<string>>, ITypeConverter<string, Ep2EncryptedDataElement<string>>
    {
        private readonly IInternationalizationConfiguration internationalizationConfiguration;

        public CompressedNumericToEncryptedItemConverter(IInternationalizationConfiguration internationalizationConfiguration)
        {
            this.internationalizationConfiguration = internationalizationConfiguration;
        }

        public Ep2EncryptedDataElement<string> Convert(ExpirationDate source, Ep2EncryptedDataElement<string> destination, ResolutionContext context)
        {
            // A new formatter is built on each call from the stored configuration.
            return source == null ? null : Ep2EncryptedDataElement(new Ep2ExpirationDateConverter(internationalizationConfiguration).Convert(source));
        }

        public Ep2EncryptedDataElement<string> Convert(string source, Ep2EncryptedDataElement<string> destination, ResolutionContext context)
        {
            return source == null ? null : Ep2EncryptedDataElement(source);
        }

        private static Ep2EncryptedDataElement<string> Ep2EncryptedDataElement(string value)
        {
            var hex = Conversion.HexStringToCompressedNumericPadded(value);
            var bytes = Conversion.HexStringToByteArray(hex);
            // Both fields come from the same value: Plaintext keeps the padded hex text and
            // Ciphertext its byte form.
            return new Ep2EncryptedDataElement<string> { Ciphertext = bytes, Plaintext = hex };
        }
    }
}
