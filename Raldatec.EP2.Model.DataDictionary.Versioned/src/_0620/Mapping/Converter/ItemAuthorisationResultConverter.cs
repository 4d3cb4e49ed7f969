/*
 * Maps a nullable item authorisation result to a short code. Both approval variants give 0, and
 * the two listed declines give 1. Null or any other value gives null. The instance overload is
 * AutoMapper's entry point and ignores destination and context.
 */
using System;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using AutoMapper;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Converter
{
    public class ItemAuthorisationResultConverter : ITypeConverter<ItemAuthorisationResult?, short?>
    {
        public static short? Convert(ItemAuthorisationResult? source)
        {
            switch (source)
            {
                case ItemAuthorisationResult.Approved: return 0;
                case ItemAuthorisationResult.Approved_Modified: return 0;
                case ItemAuthorisationResult.Declined_Generic: return 1;
                case ItemAuthorisationResult.Declined_FundsTooLow: return 1;
            }

            return null;
        }

        public short? Convert(ItemAuthorisationResult? source, short? destination, ResolutionContext context)
        {
            return Convert(source);
        }
    }
}
