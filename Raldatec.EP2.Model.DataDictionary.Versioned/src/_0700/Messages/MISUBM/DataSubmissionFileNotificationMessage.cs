/*
 * Request message carrying one DataSubmissionFileNotification. It starts a session, processes the
 * request as a stream and the response whole, uses SecurityExtensionMac encoding, and is also
 * marked as a stream item.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container;
using Raldatec.EP2.Model.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.MISUBM
{
    [Ep2RequestMessage(FirstMessageOfSession = true, ProcessRequestAsStream = true, ProcessResponseAsStream = false, EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac)]
    [Ep2StreamItem]
    public class DataSubmissionFileNotificationMessage : Message
    {
        public DataSubmissionFileNotificationMessage()
        {

        }
        #region Data Container

        /// <summary>
        /// Mandatory, and null after the empty constructor until it is assigned.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        public DataSubmissionFileNotification DataSubmissionFileNotification { get; set; }

        #endregion

    }
}
