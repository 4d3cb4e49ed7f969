/*
 * Holds the EMV values recorded for an earlier reservation: amounts, terminal and timestamps as
 * typed values, and card data as raw byte arrays. It has no code; constraints come entirely from
 * attributes, and each field's condition code is fixed, so none depends on the parent container.
 * Most byte arrays carry MaxLength limits on their element count. The terminal ID, date and time
 * fields reuse the rules of OriginalDataElements.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container
{
    [Ep2XmlItem(Name = "OrignResEMVD")]
    public class OriginalReservationEmvData : Ep2Container
    {
        public OriginalReservationEmvData()
        {
        }


        /// <summary>
        /// Nullable although mandatory; the range allows up to twelve digits, so 999999999999
        /// passes and 1000000000000 fails, which is why a long is used rather than an int.
        /// </summary>
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AmtAuth")]
        public long? AmountAuthorised { get; set; }

        /// <summary>
        /// MaxLength counts array elements, so this accepts up to eight bytes, and a null array
        /// passes.
        /// </summary>
        [MaxLength(8)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AC")]
        public byte[] ApplicationCryptogram { get; set; }

        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AppIntProf")]
        public byte[] ApplicationInterchangeProfile { get; set; }

        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "ATC")]
        public byte[] ApplicationTransactionCounter { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "CryptInfo")]
        public byte[] CryptogramInformationData { get; set; }

        [MaxLength(32)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "IAD")]
        public byte[] IssuerApplicationData { get; set; }

        [RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrmID")]
        public string TerminalId { get; set; }

        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "TVR")]
        public byte[] TerminalVerificationResults { get; set; }

        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxCurrC")]
        public short? TransactionCurrencyCode { get; set; }

        /// <summary>
        /// ValidateDateTimeOffset is given the yyyyMMdd format, so the date is held as text in that
        /// form rather than as a parsed date type.
        /// </summary>
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxDate")]
        public string TransactionDate { get; set; }

        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxSeqCnt")]
        public int TransactionSequenceCounter { get; set; }

        [RegularExpression(@"^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxTime")]
        public string TransactionTime { get; set; }

        /// <summary>
        /// Non-nullable, so an unset value is 0, which lies inside the 0 to 99 range and passes.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxTypeExt")]
        public short TransactionTypeExtension { get; set; }

        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "Unpred")]
        public byte[] UnpredictableNumber { get; set; }
    }
}
