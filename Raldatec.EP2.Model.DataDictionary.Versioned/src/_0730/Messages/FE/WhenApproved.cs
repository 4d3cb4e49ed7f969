/*
 * Supplies the condition named by the Mandatory code on AuthorisationResponse.AuthorisationCode.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.FE
{
    public class WhenApproved : Ep2ConditionCodeAttribute.IWhen
    {
        public bool DoesApply(Ep2Container instance)
        {
            // Any other container type never applies.
            if (!(instance is AuthorisationResponse authorisationResponse))
            {
                return false;
            }

            // For example, a result of 0 or 99 gives true, and 100 gives false.
            return authorisationResponse.AuthorisationResult <= 99;
        }
    }
}
