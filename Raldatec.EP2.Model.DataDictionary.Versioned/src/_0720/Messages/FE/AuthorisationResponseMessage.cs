/*
 * Wraps one mandatory AuthorisationResponse as a response message and marks it for nested
 * container validation.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.FE
{
    using Common.Attributes;
    using Common.Enums;

    [Ep2ResponseMessage]
    public class AuthorisationResponseMessage : Message
    {
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [ValidateEp2Container]
        public AuthorisationResponse AuthorisationResponse { get; set; }
    }
}
