namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.FE
{
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;

    /// <summary>
    /// Applies only if the authorisation approved.
    /// </summary>
    /// <seealso cref="Ep2ConditionCodeAttribute.IWhen" />
    public class WhenApproved : Ep2ConditionCodeAttribute.IWhen
    {
        /// <summary>
        /// Execute when the conditions applies.
        /// </summary>
        /// <param name="instance">The instance to check for applicability.</param>
        /// <returns>
        /// <c>true</c> if the conditions are applies; 
        /// otherwise, <c>false</c>.
        /// </returns>     
        public bool DoesApply(Ep2Container instance)
        {
            // AuthorisationCode is mandatory only when this returns true: the container is an
            // AuthorisationResponse and AuthorisationResult is 0 to 99. Any other result, such as
            // 100, leaves the code optional.
            return instance is AuthorisationResponse && ((AuthorisationResponse)instance).AuthorisationResult <= 99;
        }
    }
}
