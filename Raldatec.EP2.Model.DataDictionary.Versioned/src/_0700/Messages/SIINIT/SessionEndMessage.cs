/*
 * Response message whose one mandatory, validated member is a SessionEnd container, alongside the
 * spec version inherited from Message.
 */
using System.Linq;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.SIINIT;

[Ep2ResponseMessage]
public class SessionEndMessage : Message
{
    [ValidateEp2Container]
    [Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Mandatory, Common.Enums.Direction.Any, Deviations.None)]
    public SessionEnd SessionEnd { get; set; }
}
