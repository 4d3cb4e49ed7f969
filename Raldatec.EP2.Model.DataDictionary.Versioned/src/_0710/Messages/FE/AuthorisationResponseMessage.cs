/*
 * Wraps one AuthorisationResponse as the payload of a response message. The inner record is
 * Mandatory and marked ValidateEp2Container, so its annotated limits are part of the message's
 * validation.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.FE
{
    [Ep2ResponseMessage]
    public class AuthorisationResponseMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public AuthorisationResponse AuthorisationResponse { get; set; }
    }
}
