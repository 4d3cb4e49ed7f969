using AutoMapper;

#pragma warning disable 1591
namespace Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter
{
    /// <summary>
    /// Null-friendly converter implementation that reverse cast from Short to Enum.    
    /// </summary>
    public partial class NullableShortToEnumConverter<T> : ITypeConverter<short?, T?> where T : struct//https://github.com/AutoMapper/AutoMapper/wiki/Type-converters
    {        
        /// <summary>
        /// Converts.
        /// </summary>
        public T? Convert(short? source, T? destination, ResolutionContext context)
        {
            // AutoMapper entry point. The destination and context are ignored; the result depends
            // only on the source.
            return Convert(source);
        }
    }
}
#pragma warning restore 1591
