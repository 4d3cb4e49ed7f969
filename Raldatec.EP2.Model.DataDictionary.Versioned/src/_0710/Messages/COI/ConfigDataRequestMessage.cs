/*
 * Wraps the ConfigDataRequest container as the mandatory, validated body of a request message. Its
 * ConfDataObj value, upper-cased and compared to an enum name, decides whether MctID, TrmID or
 * CtlessKnlID becomes mandatory.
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
    /// Same request settings as the notification: first message of a session, MAC security
    /// extension, no streaming.
    /// </summary>
    [Ep2RequestMessage(FirstMessageOfSession = true, EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
    public class ConfigDataRequestMessage : Message
    {
        /// <summary>
        /// The datastructure containing all data items in the message.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
        public ConfigDataRequest ConfigDataRequest { get; set; }
    }
}
