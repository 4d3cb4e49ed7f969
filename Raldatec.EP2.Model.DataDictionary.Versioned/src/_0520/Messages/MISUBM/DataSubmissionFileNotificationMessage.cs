/*
 * Request message that opens a session with the MAC security extension and wraps one
 * DataSubmissionFileNotification. Its request is processed as a stream and its response is not.
 * The class itself is also marked as a stream item.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.MISUBM
{
    [Ep2RequestMessage(FirstMessageOfSession = true,
        EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac,
        ProcessRequestAsStream = true, ProcessResponseAsStream = false)]
    [Ep2StreamItem]
    public class DataSubmissionFileNotificationMessage : Message
    {
        #region Properties enumerated in messages.xsd

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [ValidateEp2Container]
        public DataSubmissionFileNotification DataSubmissionFileNotification { get; set; }
  
        #endregion
    }
}
