/*
 * Carries the EMV data of an original reservation as annotated properties with no logic. Amount,
 * currency, date, time, terminal ID, sequence counter and type extension are Mandatory, while the
 * card-side byte fields are Optional and bounded by MaxLength where one is given.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container
{
    [Ep2XmlItem(Name = "OrignResEMVD")]
    public class OriginalReservationEmvData : Ep2Container
    {
        /// <summary>
        /// A nullable long checked against a double range, so amounts of up to twelve digits pass,
        /// with 999999999999 the largest; a null amount passes Range.
        /// </summary>
        [Ep2XmlItem(Name = "AmtAuth")]
        [Range(0d, 999999999999d)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public long? AmountAuthorised { get; set; }

        [Ep2XmlItem(Name = "AC")]
        [MaxLength(8)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public byte[] ApplicationCryptogram { get; set; }

        [Ep2XmlItem(Name = "AppIntProf")]
        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public byte[] ApplicationInterchangeProfile { get; set; }

        [Ep2XmlItem(Name = "ATC")]
        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public byte[] ApplicationTransactionCounter { get; set; }

        /// <summary>
        /// No MaxLength is given, so the annotations set no byte limit for this array.
        /// </summary>
        [Ep2XmlItem(Name = "CryptInfo")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public byte[] CryptogramInformationData { get; set; }

        [Ep2XmlItem(Name = "IAD")]
        [MaxLength(32)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public byte[] IssuerApplicationData { get; set; }

        /// <summary>
        /// Same pattern as the terminal ID in OriginalDataElements: four uppercase letters or
        /// digits, then four digits.
        /// </summary>
        [Ep2XmlItem(Name = "TrmID")]
        [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public string TerminalId { get; set; }

        [Ep2XmlItem(Name = "TVR")]
        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public byte[] TerminalVerificationResults { get; set; }

        /// <summary>
        /// Nullable, unlike TransactionTypeExtension, so a missing currency code stays null instead
        /// of reading as 0.
        /// </summary>
        [Ep2XmlItem(Name = "TrxCurrC")]
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public short? TransactionCurrencyCode { get; set; }

        [Ep2XmlItem(Name = "TrxDate")]
        [ValidateDateTimeOffset("yyyyMMdd")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public string TransactionDate { get; set; }

        [Ep2XmlItem(Name = "TrxSeqCnt")]
        [Range(0, 99999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public int TransactionSequenceCounter { get; set; }

        /// <summary>
        /// Six digits in HHmmss form, with hours 00 to 23 and minutes and seconds 00 to 59: 235959
        /// passes, while 240000 fails on the hour. The trailing ? lets an empty string match as
        /// well.
        /// </summary>
        [Ep2XmlItem(Name = "TrxTime")]
        [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public string TransactionTime { get; set; }

        /// <summary>
        /// Not nullable, so an unset extension reads as 0 and passes Range(0, 99).
        /// </summary>
        [Ep2XmlItem(Name = "TrxTypeExt")]
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        public short TransactionTypeExtension { get; set; }

        /// <summary>
        /// Up to four bytes; a shorter or null array also passes MaxLength.
        /// </summary>
        [Ep2XmlItem(Name = "Unpred")]
        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public byte[] UnpredictableNumber { get; set; }
    }
}
