/*
 * Wraps one mandatory ConfigDataAck in a message root. The wrapper is tagged as a request with Mac
 * encoding and no stream processing in either direction.
 */
#region

using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

#endregion

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.SIINIT
{
    [Ep2RequestMessage(EncodingInformation = Ep2EncodingInformation.Mac, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
    public class ConfigDataAckMessage
        : Message
    {
        #region Properties

        /// <summary>
        /// The nested ack is validated as its own container.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public ConfigDataAck ConfigDataAck { get; set; }

        #endregion
    }
}
