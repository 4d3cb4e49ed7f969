/*
 * Declares the configuration data response message, a response-marked wrapper whose single
 * mandatory member is a ConfigDataResponse container flagged for container validation.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.COI
{
    [Ep2ResponseMessage]
    public class ConfigDataResponseMessage : Message
    {
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public ConfigDataResponse ConfigDataResponse { get; set; }
    }
}
