/*
 * Wraps one mandatory ConfigDataAck container in a request message tagged for Mac encoding, with
 * neither the request nor the response processed as a stream.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.SICONFIG
{
    [Ep2RequestMessage(EncodingInformation = Ep2EncodingInformation.Mac, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
    public class ConfigDataAckMessage : Message
    {
        /// <summary>
        /// Container validation is requested through ValidateEp2Container.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public ConfigDataAck ConfigDataAck { get; set; }
    }
}
