using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.MISUBM
{
    /// <summary>
    /// The Ep2ContainerRequest that is received as an API Request, to indicate that the file is ready.
    /// </summary>
    /// <Deprecated>yes</Deprecated>
    [Ep2StreamItem]
    [Ep2RequestMessage(FirstMessageOfSession = true, EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac, ProcessRequestAsStream = true, ProcessResponseAsStream = false)]
    public class DataSubmissionFileNotificationMessage : Message
    {
        /// <summary>
        /// The DataSubmissionFileNotification that is received as an API Request.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public DataSubmissionFileNotification DataSubmissionFileNotification { get; set; }
    }
}
