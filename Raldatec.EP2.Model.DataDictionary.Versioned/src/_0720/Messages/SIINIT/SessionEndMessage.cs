/*
 * Wraps one mandatory SessionEnd container in a message root. Like the notification wrappers, it
 * is tagged as a response.
 */
#region

using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

#endregion

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.SIINIT
{
    [Ep2ResponseMessage]
    public class SessionEndMessage
        : Message
    {
        #region Properties

        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public SessionEnd SessionEnd { get; set; }

        #endregion
    }
}
