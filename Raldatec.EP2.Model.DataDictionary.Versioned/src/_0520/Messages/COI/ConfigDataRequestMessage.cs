/*
 * Wraps one mandatory ConfigDataRequest as a request message; its attribute marks it as the first
 * message of a session, MAC-encoded via the security extension, with neither request nor response
 * handled as a stream.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.COI
{
    using Raldatec.EP2.Model.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

    [Ep2RequestMessage(FirstMessageOfSession = true, EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
    public class ConfigDataRequestMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
        public ConfigDataRequest ConfigDataRequest { get; set; }
    }
}
