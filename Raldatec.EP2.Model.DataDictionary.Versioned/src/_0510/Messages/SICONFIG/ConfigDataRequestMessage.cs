/*
 * Wraps one mandatory ConfigDataRequest container, marked for container validation, in a response
 * message.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.SICONFIG
{
    /// <summary>
    /// The attribute gives no encoding settings.
    /// </summary>
    [Ep2ResponseMessage]
    public class ConfigDataRequestMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public ConfigDataRequest ConfigDataRequest { get; set; }
    }
}
