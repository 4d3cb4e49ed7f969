/*
 * Response wrapper holding one ConfigDataResponse. That response is mandatory and its fields are
 * validated as a nested container.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.COI
{
    [Ep2ResponseMessage()]
    public class ConfigDataResponseMessage : Message
    {
        #region Part 18 Table_8_4_31
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public ConfigDataResponse ConfigDataResponse { get; set; }
        #endregion
    }
}
