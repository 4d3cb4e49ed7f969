using System.Linq;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.SIINIT
{
    /// <summary>
    /// The RemoveConfigDataNotificationMessage is sent from the EP2 Host to an Acquirer to respond the
    /// RemoveConfigDataAckMessage. During processing of the RemoveConfigDataAckMessage it was not possible
    /// yet to remove the terminal configuration in the EP2 Host. Except the terminal configuration all other
    /// terminal dependent data are already removed.
    /// </summary>
    [Ep2ResponseMessage]
    public class RemoveConfigDataNotificationMessage : Message
    {
        /// <summary>
        /// Contains the confirmation data of the process that the terminal configuration data which
        /// could not be removed yet.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
        public RemoveConfigDataNotification RemoveConfigDataNotification { get; set; }
    }
}
