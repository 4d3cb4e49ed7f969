using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.MISUBM
{
    /// <summary>
    /// Data type: DataSubmissionFileNotificationMessage Authority ID: Issuing and Acquiring
    /// Sub-systems The Data Submission File Notification message is used by Acquiring and
    /// Issuing Sub-systems to submit data via a file to the Payment System for use in
    /// settlement and clearing of the transactions. When an Acquiring or Issuing Sub-Systems
    /// generate an EP2 file, the physical file is logically divided into enveloped blocks. The
    /// DataSubmissionFileNotificationMessage is the header block or enveloped payload of the
    /// first block. The format of an EP2 file is outlined below: Header Block
    /// DataSubmissionFileNotificationMessage. Header block DataSubmissionFileDetail. Updates
    /// block EndOfDataSubmissionFileIndicator.
    ///
    /// The message can be used in both normal and re-synchronizing sessions. It is sent as a
    /// one-way message.
    /// An EnvelopProtectionMessage is required for this message.
    /// </summary>
    [Ep2StreamItem]
    [Ep2RequestMessage(
        FirstMessageOfSession = true,
        EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac,
        ProcessRequestAsStream = true,
        ProcessResponseAsStream = false)]
    public class DataSubmissionFileNotificationMessage : Message
    {
        /// <summary>
        /// Element name: dsfntf Element type: DataSubmissionFileNotification
        /// </summary>
        /// <remarks> Mandatory - Element class: Mandatory
        ///
        /// Error conditions:
        /// 
        /// 5203 – If Data Submission File Notification message is invalid then return error
        /// condition 5203 “Invalid value”
        /// 
        /// 5305 – If compression for the Data Submission File Notification message is invalid,
        /// then return error condition 5305 “Invalid script usage”.
        /// 
        /// 5306 – If encryption for the Data Submission File Notification message invalid, then
        /// return error condition 5306 “Encryption invalid”.
        /// 
        /// </remarks>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public DataSubmissionFileNotification DataSubmissionFileNotification { get; set; }
    }
}
