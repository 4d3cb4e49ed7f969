using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.COI
{
    /// <summary>
    /// 3.5 <i>Config Data Acknowledge Message</i>
    /// </summary>
    [Ep2ResponseMessage]
    public class ConfigDataAckMessage : Message
    {
        /// <summary>
        /// Config Data Acknowledge
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public ConfigDataAck ConfigDataAck { get; set; }
    }
}
