using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.MISUBM
{
    /// <summary>
    /// Data type:  DataSubmissionFileAckMessage Authority ID: Issuing and Acquiring Sub-
    /// systems This is the responder to the message
    /// DataSubmissionFileNotificationMessage
    /// This message is used in a normal session of reporting transactions or during a re-
    /// synchronization session. It is sent as a one-way message requiring only a mechanical
    /// confirmation. A SecurityExtensionMAC is present in the TransferResponseMessage.
    /// </summary>
    [Ep2ResponseMessage]
    public class DataSubmissionFileAckMessage : Message
    {
        /// <summary>
        /// Mandatory - Element class: Mandatory
        /// </summary>
        /// <remarks>
        /// Error Indicators:
        /// 
        /// 5203 – If the value of AcqID in the dsfack element is not the
        /// same as the corresponding element in the
        /// DataSubmissionFileNotification, then return error condition 5203
        /// “Invalid value”.
        /// 
        /// 5204 – If the value of PMSID in the dsfack element is not the
        /// same as the corresponding element in the
        /// DataSubmissionFileNotification, then return error condition 5204
        /// “Value mismatch”.
        /// 
        /// 5205 –  If the value of TrmID in the dsfack element is present and not the
        /// same as the corresponding element in the
        /// DataSubmissionFileNotification, then return error condition 5205
        /// “Value exceeds capacity or Value not unique“.
        /// 
        /// </remarks>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public DataSubmissionFileAck DataSubmissionFileAck { get; set; }
    }
}
