/*
 * Converts an optional per-item authorisation result into the matching
 * ThirdPartyItemAuthorisationResult short, or null. AutoMapper uses the instance Convert, which
 * ignores destination and context and calls the static Convert. Only four values have a mapping,
 * and every other input, including null, produces null rather than an exception.
 */
using AutoMapper;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Converter
{
    /// <summary>
    /// Class ItemAuthorisationResultConverter.
    /// </summary>
    public class ItemAuthorisationResultConverter : ITypeConverter<ItemAuthorisationResult?, short?>
    {
        /// <summary>
        /// Converts the specified source.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <returns>Nullable&lt;System.Int16&gt;.</returns>
        public static short? Convert(ItemAuthorisationResult? source)
        {
            // A null input skips the switch and reaches the final return of null.
            if (source != null)
            {
                switch (source)
                {
                    case ItemAuthorisationResult.Approved:
                        return (short)ThirdPartyItemAuthorisationResult.Approved;
                    case ItemAuthorisationResult.Approved_Modified:
                        // A modified approval is reported to the third party as a partial
                        // approval.
                        return (short)ThirdPartyItemAuthorisationResult.PartialApproval;
                    case ItemAuthorisationResult.Declined_Generic:
                        return (short)ThirdPartyItemAuthorisationResult.Declined;
                    case ItemAuthorisationResult.Declined_FundsTooLow:
                        return (short)ThirdPartyItemAuthorisationResult.Declined_FundsTooLow;
                }
            }

            // Also reached for any non-null value that no case covers, so unmapped item results
            // become null instead of a default code.
            return null;
        }

        /// <summary>
        /// Converts the specified source.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        /// <param name="context">The context.</param>
        /// <returns>Nullable&lt;System.Int16&gt;.</returns>
        public short? Convert(ItemAuthorisationResult? source, short? destination, ResolutionContext context)
        {
            return Convert(source);
        }
    }
}
