using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Ep2ConditationCode = Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes.Ep2ConditionCodeAttribute;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.SICONFIG
{
    /// <summary>
    /// Marked as a response message, with no encoding or stream settings given here.
    /// </summary>
    [Ep2ResponseMessage]
    public class ConfigDataNotificationMessage : Message
    {
        /// <summary>
        /// Mandatory notification body, validated through its container attributes.
        /// </summary>
        [ValidateEp2Container, Ep2ConditationCode(Common.Enums.Ep2ConditionCode.Mandatory, Common.Enums.Direction.Any, Model.Common.Deviations.None)]
        public ConfigDataNotification ConfigDataNotification { get; set; }
    }
}
