/*
 * Parses hex text into a byte array for AutoMapper through the ConvertHexStringToByteArray
 * extension, passing false and the character '0' as its options.
 */
using Raldatec.EP2.Model.Common;
using AutoMapper;

namespace Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter
{
    public class HexStringToByteArrayConverter : ITypeConverter<string, byte[]>
    {
        public byte[] Convert(string source, byte[] destination, ResolutionContext context)
        {
            return source.ConvertHexStringToByteArray(false, '0');
        }
    }
}
