/*
 * Wraps a ConfigDataResponse container as the single mandatory body of a response message, so the
 * container's own rules are validated along with the message.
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
    /// Marked as a response only, with no session, encoding or streaming settings given here.
    /// </summary>
    [Ep2ResponseMessage]
    public class ConfigDataResponseMessage : Message
    {
        /// <summary>
        /// The datastructure containing all data items in the message.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Model.Common.Deviations.None)]
        public ConfigDataResponse ConfigDataResponse { get; set; }
    }
}
