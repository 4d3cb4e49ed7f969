using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.MIREC
{
    /// <summary>
    /// Data type: ReconciliationAdviceFileRequestMessage Authority ID: Acquiring Sub-System
    /// The message is used by the Acquirer to request the Reconciliation Advice File from the
    /// Bankgiro Scheme for a specific period. The message can be used in a normal session of
    /// reporting transactions or during a resynchronisation session. It is sent as a one-way
    /// message. As a response to the message the ReconciliationAdviceFileResponseMessage is
    /// returned. A SecurityExtensionMAC is present in the ReconciliationAdviceFileRequestMessage.
    /// </summary>
    [Ep2RequestMessage(
        FirstMessageOfSession = true,
        EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac,
        ProcessRequestAsStream = false,
        ProcessResponseAsStream = true
    )]
    public class ReconciliationAdviceFileRequestMessage : Message
    {
        /// <summary>
        /// Mandatory - Element class: Mandatory
        ///
        /// Error conditions:
        /// 
        /// 5205 – If MCTID is not unique within the MISCD and one and only one MISCD is addressed
        /// in the request then return error condition 5205 “Value exceeds capacity or Value not
        /// unique”.
        /// 
        /// 5701 – If AcqID and MCTID in the request both are equal to the Bankgiro Schemes Nordea
        /// account number, then return error condition 5701 “Resource locked due to batch import”.
        /// 
        /// 5706 – If the RAF could not be sent because access to invoice data-files or generation of
        /// invoice data-files with the ordinary means (I.e. RegDataFileRequestMessage) is not able
        /// to return a complete file for any reason, then return error condition 5706 “Temporarily
        /// unable to generate file”. In turn result in pending status at the central UTS Gateway
        /// Service.
        /// 
        /// 5707 – If the RAF could not be transmitted due to lack of necessary hardware resources
        /// then return error condition 5707 “Numbers of parallel sessions exceeded”. In turn result
        /// in pending status at the central UTS Gateway Service.
        /// 
        /// 5708 – If the RAF could not be sent due to temporary errors in hardware resources, then
        /// return error condition 5708 “Cannot access files”. In turn result in pending status at the
        /// central UTS Gateway Service..
        /// 
        /// 6000 – Transmission of the RAF was unsuccessful due to other non foreseen errors, then
        /// return error condition 6000 “Request unsuccessfully ended”. In turn result in pending status at the central UTS Gateway Service.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public RafRequest RafRequest { get; set; }
    }
}
