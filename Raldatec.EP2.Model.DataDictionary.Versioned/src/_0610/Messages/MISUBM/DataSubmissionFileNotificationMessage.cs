/*
 * Request message carrying a DataSubmissionFileNotification; it opens a MAC-encoded session and,
 * unlike the authorisation and reconciliation requests, flags its request body for stream
 * processing, with Ep2StreamItem on the class as well.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

using Raldatec.EP2.Model.Common;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Messages.MISUBM
{
    [Ep2StreamItem]
    [Ep2RequestMessage(EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac,
        FirstMessageOfSession = true, ProcessRequestAsStream = true, ProcessResponseAsStream = false)]
    public class DataSubmissionFileNotificationMessage : Message
    {
        /// <summary>
        /// Mandatory payload, validated as a nested container.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public DataSubmissionFileNotification DataSubmissionFileNotification { get; set; }
    }
}
