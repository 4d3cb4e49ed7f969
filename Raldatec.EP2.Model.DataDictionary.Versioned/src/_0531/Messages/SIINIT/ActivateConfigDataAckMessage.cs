using System.ComponentModel.DataAnnotations;
using System.Linq;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.SIINIT
{
    /// <summary>
    /// The ActivateConfigDataAckMessage is sent from the EP2 Host to an Acquirer to confirm
    /// the processing of the ActivateConfigDataNotification.
    /// </summary>
    [Ep2RequestMessage(EncodingInformation = Ep2EncodingInformation.Mac, ProcessRequestAsStream = false,
        ProcessResponseAsStream = false)]
    public class ActivateConfigDataAckMessage : Message
    {
        /// <summary>
        /// Contains the confirmation data of the ActivateConfigDataAckMessage process.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public ActivateConfigDataAck ActivateConfigDataAck { get; set; }
    }
}
