/*
 * Extension predicates that classify an AuthorisationResult, approval by numeric range and partial
 * approval by an explicit set of members.
 */
namespace Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements
{
    public static class AuthorisationResultExtensionMethods
    {
        public static bool IsApproved(this AuthorisationResult authorisationResult)
        {
            // Approval depends only on the underlying number, so every member below 100, partial
            // approvals included, is approved: 99 gives true, 100 gives false.
            return (short)authorisationResult < 100;
        }

        public static bool IsPartialApproved(this AuthorisationResult authorisationResult)
        {
            return (authorisationResult == AuthorisationResult.Approved_PetrolPartialApproval
                ||
                authorisationResult == AuthorisationResult.Approved_PartialApproval
                ||
                authorisationResult == AuthorisationResult.Approved_DccPartialApproval
                ||
                authorisationResult == AuthorisationResult.Approved_InstallmentAndPartialApproval
            );
        }
    }
}
