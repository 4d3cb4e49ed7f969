/*
 * Wraps one mandatory DeferredAuthorisationRequest as a request message. Its attribute flags it as
 * opening a session, secured by the security-extension MAC, with request and response not
 * processed as streams.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.FE
{
    using Common.Attributes;
    using Common.Enums;

    [Ep2RequestMessage(FirstMessageOfSession = true, EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
    public class DeferredAuthorisationRequestMessage : Message
    {
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [ValidateEp2Container]
        public DeferredAuthorisationRequest DeferredAuthorisationRequest { get; set; }
    }
}
