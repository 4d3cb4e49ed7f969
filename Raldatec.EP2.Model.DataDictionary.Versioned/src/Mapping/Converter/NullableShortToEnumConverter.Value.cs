using System;

namespace Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter
{
    public partial class NullableShortToEnumConverter<T>
    {
        /// <summary>
        /// A null number gives no enum value; any other number becomes the enum member with that value.
        /// </summary>
        public T? Convert(short? source)
        {
            if (source == null)
            {
                return null;
            }

            return (T)Enum.ToObject(typeof(T), source.Value);
        }
    }
}
