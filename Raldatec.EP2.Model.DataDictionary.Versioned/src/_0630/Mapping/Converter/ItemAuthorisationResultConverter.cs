/*
 * Maps a nullable per-item authorisation result to this version's short code, for AutoMapper or
 * direct calls. Null input and any enum value other than the four handled ones give null.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using AutoMapper;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Converter
{
    public class ItemAuthorisationResultConverter : ITypeConverter<ItemAuthorisationResult?, short?>
    {
        public static short? Convert(ItemAuthorisationResult? source)
        {
            if (source.HasValue)
            {
                switch (source.Value)
                {
                    case ItemAuthorisationResult.Approved:
                        return (short) 0;
                    case ItemAuthorisationResult.Approved_Modified:
                        return (short) 2;
                    case ItemAuthorisationResult.Declined_Generic:
                        return (short) 1;
                    case ItemAuthorisationResult.Declined_FundsTooLow:
                        return (short) 3;
                }
            }

            // Reached both for null input and for unhandled enum values, so callers cannot tell
            // the two apart from the result.
            return null;
        }

        public short? Convert(ItemAuthorisationResult? source, short? destination, ResolutionContext context)
        {
            return Convert(source);
        }
    }
}
