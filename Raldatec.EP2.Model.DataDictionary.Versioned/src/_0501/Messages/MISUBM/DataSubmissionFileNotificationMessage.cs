using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.MISUBM
{
    /// <summary>
    /// DE MISUBM:
    /// </summary>
    [Ep2StreamItem]
    [Ep2RequestMessage(FirstMessageOfSession = true, EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac, ProcessRequestAsStream = true, ProcessResponseAsStream = false)]
    public class DataSubmissionFileNotificationMessage : Message
    {
        /// <summary>
        /// Data Submission File Notification
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public DataSubmissionFileNotification DataSubmissionFileNotification { get; set; }
    }
}
