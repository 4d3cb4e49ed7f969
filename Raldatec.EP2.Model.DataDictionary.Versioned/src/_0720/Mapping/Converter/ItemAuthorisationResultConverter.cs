/*
 * Maps a nullable per-item authorisation result to the nullable short code of the versioned
 * message. The AutoMapper form simply delegates to the static one.
 */
using System;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using AutoMapper;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Converter
{
    public class ItemAuthorisationResultConverter : ITypeConverter<ItemAuthorisationResult?, short?>
    {
        public static short? Convert(ItemAuthorisationResult? source)
        {
            // Only four results have codes; null and any other value fall through to null.
            // Example: Declined_FundsTooLow gives 3, and Approved_Modified gives 2.
            if (source.HasValue)
                switch (source.Value)
                {
                    case ItemAuthorisationResult.Approved:
                        return 0;

                    case ItemAuthorisationResult.Approved_Modified:
                        return 2;

                    case ItemAuthorisationResult.Declined_Generic:
                        return 1;

                    case ItemAuthorisationResult.Declined_FundsTooLow:
                        return 3;
                }

            return null;
        }

        public short? Convert(ItemAuthorisationResult? source, short? destination, ResolutionContext context)
        {
            return Convert(source);
        }
    }
}
