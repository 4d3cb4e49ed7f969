/*
 * Wraps the ConfigDataNotification container as the mandatory, validated body of a request
 * message. That container requires AdminData whenever TerminalConfigData is null, and
 * TerminalConfigData whenever AdminData is null, so at least one of them must be set.
 */
using System.Linq;
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned._0710;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.COI
{
    /// <summary>
    /// Marked as opening a session, encoded with the MAC security extension, and processed without
    /// streaming in either direction.
    /// </summary>
    [Ep2RequestMessage(FirstMessageOfSession = true, EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
    public class ConfigDataNotificationMessage : Message
    {
        /// <summary>
        /// The datastructure containing all data items in the message.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
        public ConfigDataNotification ConfigDataNotification { get; set; }
    }
}
