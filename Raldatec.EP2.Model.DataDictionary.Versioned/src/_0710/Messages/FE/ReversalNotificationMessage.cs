/*
 * Wraps the ReversalNotification container, serialised as revntf, as the mandatory, validated body
 * of a request message. A RevReason of 2 makes TrxRefNum mandatory, while 0 or 1 makes OrignDE
 * mandatory instead.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using System.Linq;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.FE
{
    /// <summary>
    /// Marked as opening a session and encoded with the MAC security extension, with no streaming
    /// in either direction.
    /// </summary>
    [Ep2RequestMessage(FirstMessageOfSession = true, EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
    public class ReversalNotificationMessage : Message
    {
        /// <summary>
        /// The datastructure containing all data items in the message.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
        public ReversalNotification ReversalNotification { get; set; }
    }
}
