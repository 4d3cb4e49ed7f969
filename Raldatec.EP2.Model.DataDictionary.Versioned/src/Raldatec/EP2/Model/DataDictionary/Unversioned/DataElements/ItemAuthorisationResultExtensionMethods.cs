/*
 * Tells whether a nullable item authorisation result is a decline.
 */
namespace Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements
{
    public static class ItemAuthorisationResultExtensionMethods
    {
        public static bool IsDeclined(this ItemAuthorisationResult? authorisationResult)
        {
            // A null result yields false instead of throwing.
            if (authorisationResult.HasValue)
            {
                var ar = authorisationResult.GetValueOrDefault();

                // Only these two members count as declined; every other value returns false.
                if (ar == ItemAuthorisationResult.Declined_Generic || ar == ItemAuthorisationResult.Declined_FundsTooLow)
                    return true;
            }
            return false;
        }
    }
}
