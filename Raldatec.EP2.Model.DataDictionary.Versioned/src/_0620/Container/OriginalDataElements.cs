using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container
{
    /// <summary>
    /// This container holds the references to an original transaction. TerminalId must be exactly
    /// four uppercase letters or digits followed by four digits, for example "AB120034".
    /// TransactionSequenceCounter is a non-nullable int, and Range(0, 99999999) caps it at eight
    /// decimal digits. TransactionTypeExtension is capped at two digits by Range(0, 99). Both
    /// numeric fields are value types, so an absent tag reads as 0, and 0 passes their ranges. Aid
    /// is limited to 16 bytes by MaxLength, and MaxLength counts array elements, not characters.
    /// </summary>
    [Ep2XmlItem(Name = "OrignDE")]
    public class OriginalDataElements : Ep2Container
    {
        /// <summary>
        /// Terminal Application Identifier
        /// 
        /// Mandatory for Card Present transactions (EN07),
        /// Not used by APIs other than EN07.
        /// For each occurrence received of the responses to these requests, the attributes received from the external system shall be stored and made available for the ReportReasonCode.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AID")]
        [MaxLength(16)]
        public byte[] Aid { get; set; }
            
        /// <summary>
        /// Terminal Id
        /// 
        /// Mandatory for Card Present transactions (BX24),
        /// Not used by APIs other than BX24.
        /// For each occurrence received of the responses to these requests, the attributes received from the external system shall be stored and made available for the ReportReasonCode.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        public string TerminalId { get; set; }
            
        /// <summary>
        /// Transaction Sequence Counter
        /// 
        /// If repeated, the rightmost occurrence shall prevail.
        /// If absent or larger than 99999999, EP2 shall return a ReportCode/ReasonCode indicating the problem.
        /// For EN07, BX24 and SG07, as part of the response to these requests, this tag shall be copied into the output for EN09, BX25 and SG09.
        /// For each occurrence of the responses of these requests, the attributes correspondent to the originating request, including the Transaction Sequence Counter, shall be stored and used for reporting.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        [Range(0, 99999999)]
        public int TransactionSequenceCounter { get; set; }
            
        /// <summary>
        /// Transaction Type Extension
        /// 
        /// If repeated, the rightmost occurrence shall prevail.
        /// If absent or larger than 99, EP2 shall return a ReportCode/ReasonCode indicating the problem.
        /// For the responses/outputs of these requests, this tag shall be copied into the responses/output of these requests.
        /// For each occurrence received of the responses to these requests, the attributes received from the external system shall be stored and made available for the ReportReasonCode.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxTypeExt")]
        [Range(0, 99)]
        public short TransactionTypeExtension { get; set; }
            
    }
}
