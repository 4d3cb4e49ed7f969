/*
 * Converts a byte array to hex text for AutoMapper by calling the ToHexString extension with true
 * as its flag.
 */
using Raldatec.EP2.Model.Common;
using AutoMapper;

namespace Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter
{
    public class ByteArrayToHexStringConverter : ITypeConverter<byte[], string>
    {
        public string Convert(byte[] source, string destination, ResolutionContext context)
        {
            return source.ToHexString(true);
        }
    }
}
