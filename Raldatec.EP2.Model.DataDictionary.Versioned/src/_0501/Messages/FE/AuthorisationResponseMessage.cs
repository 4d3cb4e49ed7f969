using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.FE
{
    /// <summary>
    /// 3.25 <i>Authorisation Response Message</i>
    /// </summary>
    [Ep2ResponseMessage]
    public class AuthorisationResponseMessage : Message
    {
        /// <summary>
        /// Authorisation Response
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public AuthorisationResponse AuthorisationResponse { get; set; }
    }
}
