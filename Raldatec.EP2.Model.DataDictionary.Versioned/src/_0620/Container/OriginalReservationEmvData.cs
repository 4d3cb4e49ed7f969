using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container
{
    /// <summary>
    /// This container holds the chip data of the original reservation. The MaxLength values on the
    /// byte arrays are byte counts and match the sizes in the summaries: AC 8, AIP 2, ATC 2, IAD
    /// 32, TVR 5 and Unpred 4. CryptogramInformationData has no MaxLength, so this model does not
    /// enforce the 1-byte limit its summary gives. AmountAuthorised is a nullable long. Its Range
    /// upper bound is the 16-digit literal 9999999999999999, while the summary gives a 13-digit
    /// limit, so the range check alone lets through amounts longer than 13 digits. The long literal
    /// is passed to Range as a double, which can represent that value exactly. TransactionTime may
    /// be empty, because the whole HHMMSS group is optional in its pattern. When it is present the
    /// hours run from 00 to 23, for example "235959". TransactionDate is checked with
    /// ValidateDateTimeOffset using the format "yyyyMMdd". TerminalId uses the same eight-character
    /// pattern as in OriginalDataElements.
    /// </summary>
    [Ep2XmlItem(Name = "OrignResEMVD")]
    public class OriginalReservationEmvData : Ep2Container
    {
        /// <summary>
        /// Amount Authorized
        /// 
        /// Mandatory
        /// If repeated, the rightmost occurrence shall prevail.
        /// If absent or larger than 13, EP2 shall return a Response Code indicating the problem.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AmtAuth")]
        [Range(0, 9999999999999999)]
        public long? AmountAuthorised { get; set; }
            
        /// <summary>
        /// Application Cryptogram
        /// 
        /// If repeated, the rightmost occurrence shall prevail.
        /// If larger than 8, EP2 shall return a Response Code indicating the problem.
        /// If absent, EP3 is to avoid reporting this data element received from the card.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AC")]
        [MaxLength(8)]
        public byte[] ApplicationCryptogram { get; set; }
            
        /// <summary>
        /// Application Interchange Profile
        /// 
        /// Not reported by APIs other than RLNK.
        /// If repeated, the rightmost occurrence shall prevail.
        /// If larger than 2, EP2 shall return a Response Code indicating the problem.
        /// If absent, EP3 is to avoid reporting this data element received from the card.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AppIntProf")]
        [MaxLength(2)]
        public byte[] ApplicationInterchangeProfile { get; set; }
            
        /// <summary>
        /// Application Transaction Counter
        /// 
        /// Not reported by APIs other than RLNK.
        /// If repeated, the rightmost occurrence shall prevail.
        /// If larger than 2, EP2 shall return a Response Code indicating the problem.
        /// If absent, EP3 is to avoid reporting this data element received from the card.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "ATC")]
        [MaxLength(2)]
        public byte[] ApplicationTransactionCounter { get; set; }
            
        /// <summary>
        /// Cryptogram Information Data
        /// 
        /// If repeated, the rightmost occurrence shall prevail.
        /// If larger than 1, EP2 shall return a Response Code indicating the problem.
        /// If absent, EP3 is to avoid reporting this data element received from the card.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "CryptInfo")]
        public byte[] CryptogramInformationData { get; set; }
            
        /// <summary>
        /// Issuer Application Data
        /// 
        /// If repeated, the rightmost occurrence shall prevail.
        /// If larger than 32, EP2 shall return a Response Code indicating the problem.
        /// If absent, EP3 is to avoid reporting this data element received from the card.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "IAD")]
        [MaxLength(32)]
        public byte[] IssuerApplicationData { get; set; }
            
        /// <summary>
        /// SubTerminal Id
        /// 
        /// For merchants with subterminals (TrmID in hexadecimal format) this subtag contains the actual Terminal Id of the terminal (non-hexadecimal format)
        /// For merchants / POIs without subterminals, this tag is mandatory
        /// For merchants / POIs with subterminals, this tag is absent. It is replaced by the subterminal id into the TrmID tag.
        /// If repeated, the rightmost occurrence shall prevail.
        /// If absent or larger than 8, EP2 shall return a ReportCode/ReasonCode indicating the problem.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        public string TerminalId { get; set; }
            
        /// <summary>
        /// TerminalVerificationResults
        /// 
        /// If repeated, the rightmost occurrence shall prevail.
        /// If larger than 5, EP2 shall return a Response Code indicating the problem.
        /// If absent, EP3 is to avoid reporting this data element received from the card.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "TVR")]
        [MaxLength(5)]
        public byte[] TerminalVerificationResults { get; set; }
            
        /// <summary>
        /// Transaction Currency Code
        /// 
        /// Mandatory for all transactions.
        /// If repeated, the rightmost occurrence shall prevail.
        /// If larger than 3, EP2 shall return a Response Code indicating the problem.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxCurrC")]
        [Range(0, 999)]
        public short? TransactionCurrencyCode { get; set; }
            
        /// <summary>
        /// Date, in the YYYYMMDD format
        /// 
        /// Mandatory for all transactions.
        /// If repeated, the rightmost occurrence shall prevail.
        /// If not in format, EP2 shall return a ReportCode/ReasonCode indicating the problem.
        /// If: "000000", EP2 shall adopt the current system date value
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [ValidateDateTimeOffset(@"yyyyMMdd")]
        [Ep2XmlItem(Name = "TrxDate")]
        public string TransactionDate { get; set; }
            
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
        /// Time, in the HHMMSS
        /// Now the time is allowed to be null.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxTime")]
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        public string TransactionTime { get; set; }
            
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
            
        /// <summary>
        /// Unpredictable Number
        /// 
        /// Not reported by APIs other than RLNK.
        /// If repeated, the rightmost occurrence shall prevail.
        /// If larger than 4, EP2 shall return a Response Code indicating the problem.
        /// If absent, EP3 is to avoid reporting this data element received from the card.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "Unpred")]
        [MaxLength(4)]
        public byte[] UnpredictableNumber { get; set; }
            
    }
}
