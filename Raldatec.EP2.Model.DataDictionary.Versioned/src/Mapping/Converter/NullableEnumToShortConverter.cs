using AutoMapper;

#pragma warning disable 1591
namespace Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter
{
    /// <summary>
    /// Null-friendly converter implementation that casts from Enum to Short
    /// </summary>
    public class NullableEnumToShortConverter<T> : ITypeConverter<T?, short?> where T : struct//https://github.com/AutoMapper/AutoMapper/wiki/Type-converters
    {
        /// <summary>
        /// Converts.
        /// </summary>        
        public short? Convert(T? value)
        {
            if (value == null)
            {
                return null;
            }
            
            // Goes through the enum's IConvertible implementation. An underlying value outside the
            // short range throws OverflowException.
            return System.Convert.ToInt16(value.Value);
        }

        /// <summary>
        /// Converts.
        /// </summary>
        public short? Convert(T? source, short? destination, ResolutionContext context)
        {
            return Convert(source);
        }
    }
}
#pragma warning restore 1591
