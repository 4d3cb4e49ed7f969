/*
 * Wraps ConfigDataResponse as the mandatory body of a response message; the body's own fields are
 * checked through ValidateEp2Container.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages.COI
{
    [Ep2ResponseMessage]
    public class ConfigDataResponseMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public ConfigDataResponse ConfigDataResponse { get; set; }
    }
}
