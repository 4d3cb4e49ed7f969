/*
 * Wraps one mandatory ActivateConfigDataAck in a message root. The wrapper is tagged as a request
 * with Mac encoding, and neither the request nor the response is processed as a stream.
 */
#region

using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

#endregion

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.SIINIT
{
    [Ep2RequestMessage(EncodingInformation = Ep2EncodingInformation.Mac, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
    public class ActivateConfigDataAckMessage
        : Message
    {
        #region Properties

        /// <summary>
        /// ValidateEp2Container marks the nested container for validation of its own fields.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public ActivateConfigDataAck ActivateConfigDataAck { get; set; }

        #endregion
    }
}
