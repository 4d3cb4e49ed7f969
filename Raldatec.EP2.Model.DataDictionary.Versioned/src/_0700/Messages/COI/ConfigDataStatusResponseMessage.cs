/*
 * Wraps one ConfigDataStatusResponse in a Message marked as a response. The container is mandatory
 * and is itself checked through ValidateEp2Container.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.COI
{
    [Ep2ResponseMessage]
    public class ConfigDataStatusResponseMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public ConfigDataStatusResponse ConfigDataStatusResponse { get; set; }
    }
}
