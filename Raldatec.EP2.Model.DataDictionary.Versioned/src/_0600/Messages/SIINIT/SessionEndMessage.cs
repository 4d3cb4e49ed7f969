/*
 * Wraps one mandatory SessionEnd container in a Message, inheriting the spec version attribute.
 * The class is marked as a response message.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.SIINIT
{
    [Ep2ResponseMessage]
    public class SessionEndMessage : Message
    {
        [ValidateEp2Container]
        [Ep2ConditionCode(conditionCode: Ep2ConditionCode.Mandatory,
                          deviation: Model.Common.Deviations.None)]
        public SessionEnd SessionEnd { get; set; }
    }
}
