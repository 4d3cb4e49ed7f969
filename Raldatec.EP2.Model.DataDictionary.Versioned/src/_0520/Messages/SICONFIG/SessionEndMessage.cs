/*
 * Response message wrapping one mandatory SessionEnd container, without the session, encoding or
 * stream settings used on request messages.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.SICONFIG
{
    [Ep2ResponseMessage]
    public class SessionEndMessage : Message
    {
        #region Properties enumerated in messages.xsd

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [ValidateEp2Container]
        public SessionEnd SessionEnd { get; set; }

        #endregion
    }
}
