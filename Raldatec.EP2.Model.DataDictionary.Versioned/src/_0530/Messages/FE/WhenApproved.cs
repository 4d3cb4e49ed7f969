/*
 * Condition that applies only when the instance is an AuthorisationResponse whose
 * AuthorisationResult is 99 or less.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.FE
{
    public class WhenApproved : Ep2ConditionCodeAttribute.IWhen
    {
        public bool DoesApply(Ep2Container instance)
        {
            // A null instance or any other container type returns false here.
            if (!(instance is AuthorisationResponse))
                return false;

            return ((AuthorisationResponse)instance).AuthorisationResult <= 99;
        }
    }
}
