/*
 * Declares the response message for a config data request. It holds one mandatory
 * ConfigDataResponse container, which is validated through ValidateEp2Container.
 */
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.COI
{
    [Ep2ResponseMessage]
    public class ConfigDataResponseMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public ConfigDataResponse ConfigDataResponse { get; set; }
    }
}
