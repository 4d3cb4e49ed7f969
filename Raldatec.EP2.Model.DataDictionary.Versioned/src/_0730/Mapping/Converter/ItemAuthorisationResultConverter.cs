/*
 * Maps a nullable item-level authorisation result to a short code: approved 0, generic decline 1,
 * approved-modified 2, funds too low 3. The instance method is the AutoMapper converter and
 * forwards to the static one.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using AutoMapper;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Converter
{
    public class ItemAuthorisationResultConverter : ITypeConverter<Unversioned.DataElements.ItemAuthorisationResult?, short?>
    {
        private static class ResultCode
        {
            public const short Approved = 0;
            public const short Declined_Generic = 1;
            public const short Approved_Modified = 2;
            public const short Declined_FundsTooLow = 3;
        }

        public static short? Convert(Unversioned.DataElements.ItemAuthorisationResult? source)
        {
            switch (source)
            {
                case Unversioned.DataElements.ItemAuthorisationResult.Approved:
                    return ResultCode.Approved;
                case Unversioned.DataElements.ItemAuthorisationResult.Approved_Modified:
                    return ResultCode.Approved_Modified;

                case Unversioned.DataElements.ItemAuthorisationResult.Declined_FundsTooLow:
                    return ResultCode.Declined_FundsTooLow;
                case Unversioned.DataElements.ItemAuthorisationResult.Declined_Generic:
                    return ResultCode.Declined_Generic;

                // A null source lands here as well, since the switch has no null case, so both
                // null and any unlisted value give null rather than an error.
                default:
                    return null;
            }
        }

        public short? Convert(Unversioned.DataElements.ItemAuthorisationResult? source, short? destination, ResolutionContext context)
        {
            return Convert(source);
        }
    }
}
