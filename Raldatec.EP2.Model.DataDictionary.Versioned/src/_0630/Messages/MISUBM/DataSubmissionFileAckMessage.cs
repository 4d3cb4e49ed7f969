/*
 * Declares a response message whose only content is a mandatory DataSubmissionFileAck body, and
 * validation descends into that body as a nested container.
 */
using System.Linq;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages.MISUBM
{
    /// <summary>
    /// Sets no encoding properties on its attribute, unlike the request-marked acknowledgements
    /// that ask for MAC encoding.
    /// </summary>
    [Ep2ResponseMessage]
    public class DataSubmissionFileAckMessage : Message
    {
        /// <summary>
        /// [Mandatory, sender]
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public DataSubmissionFileAck DataSubmissionFileAck { get; set; }
    }
}
