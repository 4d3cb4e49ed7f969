/*
 * Wraps one mandatory ConfigDataResponse container in a request message.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.SICONFIG
{
    /// <summary>
    /// Tagged for Mac encoding, with neither the request nor the response processed as a stream.
    /// </summary>
    [Ep2RequestMessage(EncodingInformation = Ep2EncodingInformation.Mac, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
    public class ConfigDataResponseMessage : Message
    {
        /// <summary>
        /// Marked for container validation, and Mandatory in any direction with no deviations.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public ConfigDataResponse ConfigDataResponse { get; set; }
    }
}
