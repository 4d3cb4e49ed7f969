using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.FE
{
    /// <summary>
    /// Response wrapper that carries exactly one mandatory authorisation response container,
    /// validated as a nested container.
    /// </summary>
    [Ep2ResponseMessage]
    public class AuthorisationResponseMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public AuthorisationResponse AuthorisationResponse { get; set; }
    }
}
