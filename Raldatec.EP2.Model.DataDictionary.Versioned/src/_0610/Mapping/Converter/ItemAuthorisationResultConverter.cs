/*
 * Maps an item-level authorisation result to a short status, returning null for a null input or
 * any value outside the four handled cases.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using AutoMapper;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Converter
{
    public class ItemAuthorisationResultConverter : ITypeConverter<ItemAuthorisationResult?, short?>
    {
        public static short? Convert(ItemAuthorisationResult? source)
        {
            if (source != null)
            {
                switch (source)
                {
                    // Both approval variants give AuthorisationStatus.Approved, while both
                    // declines give the literal 1; e.g. Declined_FundsTooLow returns 1.
                    case ItemAuthorisationResult.Approved:
                        return AuthorisationStatus.Approved;
                    case ItemAuthorisationResult.Approved_Modified:
                        return AuthorisationStatus.Approved;
                    case ItemAuthorisationResult.Declined_FundsTooLow:
                        return 1;
                    case ItemAuthorisationResult.Declined_Generic:
                        return 1;
                }
            }

            return null;
        }

        /// <summary>
        /// AutoMapper entry point; ignores the destination and context and uses the static mapping.
        /// </summary>
        public short? Convert(ItemAuthorisationResult? source, short? destination, ResolutionContext context)
        {
            return ItemAuthorisationResultConverter.Convert(source);
        }
    
    }
}
