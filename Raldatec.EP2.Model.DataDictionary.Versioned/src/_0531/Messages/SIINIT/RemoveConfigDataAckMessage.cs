using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.SIINIT
{
    /// <summary>
    /// The RemoveConfigDataAckMessage is sent from the EP2 Host to an Acquirer to confirm the processing
    /// of the RemoveConfigDataNotification.
    /// </summary>
    [Ep2RequestMessage(EncodingInformation = Ep2EncodingInformation.Mac, ProcessRequestAsStream = false,
        ProcessResponseAsStream = false)]
    public class RemoveConfigDataAckMessage : Message
    {
        /// <summary>
        /// Contains the confirmation data of the RemoveConfigDataAckMessage process.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public RemoveConfigDataAck RemoveConfigDataAck { get; set; }
    }
}
