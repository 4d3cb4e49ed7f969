using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.SIINIT
{
    /// <summary>
    /// The ConfigDataAckMessage is sent from the EP2 Host to an Acquirer to respond after
    /// the processing of the ConfigDataNotification and to indicate success or failure.
    /// </summary>
    [Ep2RequestMessage(EncodingInformation = Ep2EncodingInformation.Mac, ProcessRequestAsStream = false,
        ProcessResponseAsStream = false)]
    public class ConfigDataAckMessage : Message
    {
        /// <summary>
        /// Contains the confirmation data of the ConfigDataAckMessage process.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public ConfigDataAck ConfigDataAck { get; set; }
    }
}
