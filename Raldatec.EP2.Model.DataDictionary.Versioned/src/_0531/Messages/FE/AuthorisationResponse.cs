/*
 * Describes the fields of an authorisation response container, each carrying its XML element or
 * attribute name, a mandatory or optional condition code, and range, length or pattern limits. The
 * authorisation code's condition names WhenApproved in its attribute, and WhenApproved decides
 * from the AuthorisationResult value, which ties the code's mandatory status to that result.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml;

using Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.FE
{
  /// <summary>
  /// Formerly: 18 -- FEP2 -- Authorisation Response Message
  /// </summary>
  [Ep2XmlItem(Name = "authrsp")]
  public class AuthorisationResponse : Ep2Container
  {
    [Range(0, 9999)]
    [Ep2ConditionCode(Ep2ConditionCode.Optional)]
    [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
    public short MessageNumber { get; set; }

    [Range(0d, 99999999999d)]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
    [Ep2XmlItem(Name = "AcqID")]
    public long AcquirerId { get; set; }

    /// <summary>
    /// The three optional amounts share the 0 to 1e16 range; a null value is left unset rather than
    /// range-checked.
    /// </summary>
    [Range(0d, 1e16)]
    [Ep2ConditionCode(Ep2ConditionCode.Optional)]
    [Ep2XmlItem(Name = "AmtAuth")]
    public long? AmountAuthorised { get; set; }

    [Range(0d, 1e16)]
    [Ep2ConditionCode(Ep2ConditionCode.Optional)]
    [Ep2XmlItem(Name = "AmtOther")]
    public long? AmountOther { get; set; }

    [Range(0d, 1e16)]
    [Ep2ConditionCode(Ep2ConditionCode.Optional)]
    [Ep2XmlItem(Name = "AmtAvail")]
    public long? AmountAvailable { get; set; }

    /// <summary>
    /// At most six characters: letters or digits, then only trailing spaces, so "AB12  " passes but
    /// "A B" fails.
    /// </summary>
    [StringLength(6)]
    [RegularExpression(@"^[A-Za-z0-9]*[ ]*$")]
    [Ep2ConditionCode(typeof(WhenApproved), Ep2ConditionCode.Mandatory)]
    [Ep2XmlItem(Name = "AuthC")]
    public string AuthorisationCode { get; set; }

    /// <summary>
    /// Up to two letters or digits, with no spaces allowed.
    /// </summary>
    [StringLength(2)]
    [RegularExpression(@"^[A-Za-z0-9]*$")]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
    [Ep2XmlItem(Name = "AuthRespC")]
    public string AuthorisationResponseCode { get; set; }

    /// <summary>
    /// Results 0 to 99 make WhenApproved apply, so they require AuthorisationCode.
    /// </summary>
    [Range(0, 999)]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
    [Ep2XmlItem(Name = "AuthReslt")]
    public short AuthorisationResult { get; set; }

    /// <summary>
    /// MaxLength here limits the array length, so the data is at most 16 bytes; IssuerScript below
    /// allows 256.
    /// </summary>
    [MaxLength(16)]
    [Ep2ConditionCode(Ep2ConditionCode.Optional)]
    [Ep2XmlItem(Name = "IssAuthDat")]
    public byte[] IssuerAuthenticationData { get; set; }

    [MaxLength(256)]
    [Ep2ConditionCode(Ep2ConditionCode.Optional)]
    [Ep2XmlItem(Name = "IssScrpt")]
    public byte[] IssuerScript { get; set; }

    [ValidateEp2Container]
    [Ep2ConditionCode(Ep2ConditionCode.Optional)]
    [Ep2XmlItem(Name = "OrignResEMVD")]
    public OriginalReservationEmvData OriginalReservationEmvData { get; set; }

    [Range(0, 9)]
    [Ep2ConditionCode(Ep2ConditionCode.Optional)]
    [Ep2XmlItem(Name = "PINRetryCnt")]
    public short? PinRetryCounter { get; set; }

    /// <summary>
    /// Exactly eight characters, four uppercase letters or digits then four digits, for example
    /// "70570035"; a hyphenated form such as "7057-0035" fails.
    /// </summary>
    [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
    [Ep2XmlItem(Name = "TrmID")]
    public string TerminalId { get; set; }

    [Range(0d, 99999999999d)]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
    [Ep2XmlItem(Name = "TrxRefNum")]
    public long TransactionReferenceNumber { get; set; }

    [Range(0, 99999999)]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
    [Ep2XmlItem(Name = "TrxSeqCnt")]
    public int TransactionSequenceCounter { get; set; }

    [Range(0, 9999)]
    [Ep2ConditionCode(Ep2ConditionCode.Optional)]
    [Ep2XmlItem(Name = "TrigTrmInit")]
    public int? TriggerTerminalInit { get; set; }
  }

  public class WhenApproved : Ep2ConditionCodeAttribute.IWhen
  {
    /// <summary>
    /// Determines whether [the container] [is approved].
    /// </summary>
    /// <param name="instance">The instance.</param>
    /// <returns>
    ///   <c>true</c> if [the container] [is approved]; otherwise, <c>false</c>.
    /// </returns>
    public bool DoesApply(Ep2Container instance)
    {
      // Any other container type makes the condition not apply.
      if (!(instance is AuthorisationResponse))
      {
        return false;
      }
      // For example, a result of 0 or 99 gives true and 100 gives false.
      return ((AuthorisationResponse)instance).AuthorisationResult <= 99;
    }
  }
}
