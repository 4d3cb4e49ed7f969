using System;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container
{
    /// <summary>
    /// Holds the EMV values of the original reservation. Only AmountAuthorised, TerminalId,
    /// TransactionCurrencyCode, TransactionDate, TransactionSequenceCounter, TransactionTime and
    /// TransactionTypeExtension are marked mandatory, in any direction, with no deviations.
    /// AmountAuthorised is nullable, so a missing amount can be told apart from zero, while the
    /// sequence counter and type extension are plain value types that read as 0 when never set. The
    /// Range on AmountAuthorised allows up to 1E16, more than twelve digits, and TerminalId must be
    /// four uppercase letters or digits followed by four digits, e.g. "AB121234". The TrxTime
    /// pattern accepts the empty string as well as hhmmss up to 235959.
    /// </summary>
    [Ep2XmlItem(Name = "OrignResEMVD")]
    public class OriginalReservationEmvData : Ep2Container
    {
        /// <summary>
        /// Maximum length is 12 bytes.
        /// </summary>
        [Ep2XmlItem(Name = "AmtAuth")]
        [Range(0, 1E16)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public long? AmountAuthorised { get; set; }

        /// <summary>
        /// Maximum length is 8 bytes.
        /// </summary>
        [Ep2XmlItem(Name = "AC")]
        [MaxLength(8)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public byte[] ApplicationCryptogram { get; set; }

        /// <summary>
        /// Maximum length is 2 bytes.
        /// 
        /// The octet one and two of Application Interchange Profile.
        /// 
        /// This element does not include the repsonse data for the clear text signature.
        /// 
        /// For the detail of ‘application interchange profile’,
        /// refer to the formats of DCM-ITF of MasterCard and VISA.
        /// </summary>
        [Ep2XmlItem(Name = "AppIntProf")]
        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public byte[] ApplicationInterchangeProfile { get; set; }

        /// <summary>
        /// Maximum length is 2 bytes
        /// </summary>
        [Ep2XmlItem(Name = "ATC")]
        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public byte[] ApplicationTransactionCounter { get; set; }

        /// <summary>
        /// Maximum length is 1 byte
        /// 
        /// Cryptogram Information Data of EMV IC chip card
        /// (Tag ‘9F27’; length = 1 octet;
        /// Bits 8,7: cryptogram type;
        /// 00 => AAC,
        /// 01 => TC,
        /// 10 => ARQC,
        /// 11 => RFU)
        /// </summary>
        [Ep2XmlItem(Name = "CryptInfo")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public byte[] CryptogramInformationData { get; set; }

        /// <summary>
        /// Maximum length is 32 bytes
        /// </summary>
        [Ep2XmlItem(Name = "IAD")]
        [MaxLength(32)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public byte[] IssuerApplicationData { get; set; }

        /// <summary>
        /// Alphanumeric
        /// Fix 8 chars
        /// 
        /// This is terminal ID in POS-terminal.
        ///* Terminal ID must be numeric and 8 bytes in length,
        /// or
        ///* In case of alphabetical code, it must be converted to hexadecimal
        /// </summary>
        [Ep2XmlItem(Name = "TrmID")]
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public string TerminalId { get; set; }

        /// <summary>
        /// Maximum length is 5 bytes
        /// 
        /// Terminal verification status
        /// </summary>
        [Ep2XmlItem(Name = "TVR")]
        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public byte[] TerminalVerificationResults { get; set; }

        /// <summary>
        /// Number
        /// Fix 2 bytes (4 chars)
        /// 
        /// Transaction currency code
        /// </summary>
        [Ep2XmlItem(Name = "TrxCurrC")]
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public short? TransactionCurrencyCode { get; set; }

        /// <summary>
        /// Character
        /// Fix 8 chars
        /// Format: YYYYMMDD
        /// 
        /// Transaction date
        /// </summary>
        [Ep2XmlItem(Name = "TrxDate")]
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public string TransactionDate { get; set; }

        /// <summary>
        /// Numeric
        /// Maximum length is 4 bytes (8 digits)
        /// 
        /// The sequential counter of the commercial transactions.
        /// 
        /// It should be increasing by one whenever issued commercial transaction.
        /// </summary>
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public int TransactionSequenceCounter { get; set; }

        /// <summary>
        /// Character
        /// Fix 6 chars
        /// Format: hhmmss
        /// 
        /// Transaction time
        /// </summary>
        [Ep2XmlItem(Name = "TrxTime")]
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public string TransactionTime { get; set; }

        /// <summary>
        /// Maximum 2 digits
        /// 
        /// Transaction Type Extension
        ///
        /// - For Retail; 90;
        /// - For CAT Level2; 78;
        /// - For CAT Level3; 88;
        /// - For e-comerce; 56;
        /// - For Refund; 14;
        /// - For Bio payment; 57.
        /// </summary>
        [Ep2XmlItem(Name = "TrxTypeExt")]
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public short TransactionTypeExtension { get; set; }

        /// <summary>
        /// Maximum length is 4 bytes (8 chars)
        /// </summary>
        [Ep2XmlItem(Name = "Unpred")]
        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public byte[] UnpredictableNumber { get; set; }
    }
}
