/*
 * Carries the EMV data of an original reservation, with each property mapped to an XML element
 * name by Ep2XmlItem. Byte arrays are limited by MaxLength, text by patterns or a yyyyMMdd format,
 * and numbers by Range. The amount and currency code are nullable, but the counters and type
 * extension are not.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container
{
  /// <summary>
  ///   <para>Containing original data from the reservation.</para>
  /// </summary>
  [Ep2XmlItem(Name = "OrignResEMVD")]
  public class OriginalReservationEmvData : Ep2Container
  {
#pragma warning disable 1591
    /// <summary>
    /// The upper literal is larger than an int can hold, so the double overload of Range applies. A
    /// null amount passes Range, because DataAnnotations treats null as valid.
    /// </summary>
    [Range(0, 9999999999999999), Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
    [Ep2XmlItem(Name = "AmtAuth")]
    public long? AmountAuthorised { get; set; }

    [MaxLength(8), Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
    [Ep2XmlItem(Name = "AC")]
    public byte[] ApplicationCryptogram { get; set; }

    [MaxLength(2), Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
    [Ep2XmlItem(Name = "AppIntProf")]
    public byte[] ApplicationInterchangeProfile { get; set; }

    [MaxLength(2), Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
    [Ep2XmlItem(Name = "ATC")]
    public byte[] ApplicationTransactionCounter { get; set; }

    /// <summary>
    /// There is no MaxLength here, so this array's length is unchecked, unlike the other byte
    /// arrays.
    /// </summary>
    [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
    [Ep2XmlItem(Name = "CryptInfo")]
    public byte[] CryptogramInformationData { get; set; }

    [MaxLength(32), Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
    [Ep2XmlItem(Name = "IAD")]
    public byte[] IssuerApplicationData { get; set; }

    /// <summary>
    /// Same eight-character form as the other terminal IDs: four uppercase letters or digits, then
    /// four digits.
    /// </summary>
    [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$"), Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
    [Ep2XmlItem(Name = "TrmID")]
    public string TerminalId { get; set; }

    [MaxLength(5), Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
    [Ep2XmlItem(Name = "TVR")]
    public byte[] TerminalVerificationResults { get; set; }
    
    [Range(0, 999), Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
    [Ep2XmlItem(Name = "TrxCurrC")]
    public short? TransactionCurrencyCode { get; set; }

    /// <summary>
    /// The format string is passed to ValidateDateTimeOffset; as a .NET custom format it means a
    /// four-digit year, two-digit month and two-digit day.
    /// </summary>
    [ValidateDateTimeOffset("yyyyMMdd")]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
    [Ep2XmlItem(Name = "TrxDate")]
    public string TransactionDate { get; set; }

    [Range(0, 99999999), Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
    [Ep2XmlItem(Name = "TrxSeqCnt")]
    public int TransactionSequenceCounter { get; set; }
    
    /// <summary>
    /// Matches HHmmss on a 24-hour clock, so "235959" passes and "240000" fails. The trailing ?
    /// also lets an empty string match.
    /// </summary>
    [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$"), Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
    [Ep2XmlItem(Name = "TrxTime")]
    public string TransactionTime { get; set; }

    [Range(0, 99), Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
    [Ep2XmlItem(Name = "TrxTypeExt")]
    public short TransactionTypeExtension { get; set; }

    [MaxLength(4), Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
    [Ep2XmlItem(Name = "Unpred")]
    public byte[] UnpredictableNumber { get; set; }
#pragma warning restore 1591
  }
}
