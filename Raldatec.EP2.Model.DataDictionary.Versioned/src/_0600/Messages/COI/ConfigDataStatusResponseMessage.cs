/*
 * Response message whose only member is a mandatory ConfigDataStatusResponse, validated as a
 * nested container.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.COI
{
    [Ep2ResponseMessage]
    public class ConfigDataStatusResponseMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public ConfigDataStatusResponse ConfigDataStatusResponse { get; set; }
    }
}
