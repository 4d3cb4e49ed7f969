/*
 * Request message carrying one ReversalNotification. Its attribute declares it the first message
 * of a session, uses MAC security-extension encoding and processes neither the request nor the
 * response as a stream. The payload is Mandatory and is validated as a container.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.FE
{
    using Raldatec.EP2.Model.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

    [Ep2RequestMessage(
        FirstMessageOfSession = true,
        EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac,
        ProcessRequestAsStream = false,
        ProcessResponseAsStream = false)]
    public class ReversalNotificationMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public ReversalNotification ReversalNotification { get; set; }
    }
}
