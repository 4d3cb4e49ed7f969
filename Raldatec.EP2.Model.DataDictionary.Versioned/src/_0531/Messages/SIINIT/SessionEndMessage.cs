using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.SIINIT
{
    /// <summary>
    /// The SessionEndMessage is the last message sent from the EP2 Host to an Acquirer
    /// in the SIINIT exchange.
    /// </summary>
    [Ep2ResponseMessage]
    public class SessionEndMessage : Message
    {
        /// <summary>
        /// Contains the SessionEnd data.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public SessionEnd SessionEnd { get; set; }
    }
}
