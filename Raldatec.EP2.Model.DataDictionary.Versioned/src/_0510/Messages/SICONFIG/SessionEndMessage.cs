/*
 * Wraps one mandatory SessionEnd container as a message flagged Ep2ResponseMessage, whose only
 * content is that container.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.SICONFIG
{
    [Ep2ResponseMessage]
    public class SessionEndMessage : Message
    {
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        [ValidateEp2Container]
        public SessionEnd SessionEnd { get; set; }
    }
}
