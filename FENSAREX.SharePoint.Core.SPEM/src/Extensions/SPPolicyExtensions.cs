using Microsoft.SharePoint.Administration;
using Microsoft.SharePoint;

namespace FENSAREX.SharePoint.Core.SPEM.Extensions { 
    /// <summary>
    /// Extension class for SPPolicy class.
    /// </summary>
    public static class SPPolicyExtensions { 

        /// <summary>
        /// Determines whether [is deny policy] [the specified policy].
        /// </summary>
        /// <param name="policy">The policy.</param>
        public static bool IsDenyPolicy(this SPPolicy policy) {
            // The result is true if any binding denies at least one right, even when other
            // bindings only grant.
            foreach(SPPolicyRole policyRole in policy.PolicyRoleBindings) {
                if(policyRole.DenyRightsMask != 0) return true ;
            }

            return false ;
        }

        /// <summary>
        /// Determines whether [is grant policy] [the specified policy].
        /// </summary>
        /// <param name="policy">The policy.</param>
        public static bool IsGrantPolicy(this SPPolicy policy) {
            // Like IsDenyPolicy, one binding with a nonzero grant mask is enough, so a policy can
            // be both grant and deny.
            foreach (SPPolicyRole policyRole in policy.PolicyRoleBindings) {
                if (policyRole.GrantRightsMask != 0) return true;
            }

            return false;
        }
    }
}
