/*
 * Request message that opens a session and carries one mandatory dsfntf container. Here the
 * request side is streamed, through ProcessRequestAsStream = true and Ep2StreamItem on the class,
 * while the response is not, the reverse of the reconciliation advice file exchange.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.MISUBM
{
    [Ep2StreamItem]
    [Ep2RequestMessage(FirstMessageOfSession = true, EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac, ProcessRequestAsStream = true, ProcessResponseAsStream = false)]
    public class DataSubmissionFileNotificationMessage : Message
    {
        #region Properties

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [ValidateEp2Container]
        public DataSubmissionFileNotification DataSubmissionFileNotification { get; set; }

        #endregion
    }
}
