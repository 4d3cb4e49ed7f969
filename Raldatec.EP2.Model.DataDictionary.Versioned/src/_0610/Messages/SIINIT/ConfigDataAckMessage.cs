/*
 * Wraps the configuration-data acknowledgement body in the common message root as a MAC-encoded
 * request.
 */
#region

using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.Common;

#endregion

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Messages.SIINIT
{
    /// <summary>
    /// The request is MAC-encoded, and the request and its response are not processed as streams.
    /// </summary>
    [Ep2RequestMessage(EncodingInformation = Ep2EncodingInformation.Mac, ProcessRequestAsStream = false, ProcessResponseAsStream = false)]
    public class ConfigDataAckMessage : Message
    {
        /// <summary>
        /// The mandatory acknowledgement body, marked with ValidateEp2Container.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public ConfigDataAck ConfigDataAck { get; set; }
    }
}
