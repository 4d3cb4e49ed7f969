using System.Xml;
using Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.Common;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.FE {
 
  /// <summary>
  /// EP2 Version 0620, Message Type AuthorisationResponseMessage (AUTHRESPONSE)
  ///  <para>EP2 specifies 'FE' as the message type for AuthorisationResponseMessage.</para>
  ///  <para>Use the FE prefix to call messages implementing this class.</para>
  /// </summary>
  [Ep2ResponseMessage]
  public class AuthorisationResponseMessage : Message {
    #region implementation of Message
    /// <summary>
    ///  Element 'authrsp'
    /// <para>Expected Occurrence #101 '[1:1]' 'Mandatory'</para>
    /// </summary>
    [ValidateEp2Container]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
    public AuthorisationResponse AuthorisationResponse { get; set; }
    #endregion implementation of Message
  }



  /// <summary>
  /// Container 'AuthorisationResponse' (authrsp)
  /// </summary>
  [Ep2XmlItem(Name = "authrsp")]
  public class AuthorisationResponse : Ep2Container {

    /// <summary>
    ///  Element 'msgnum'
    /// <para>Expected Occurrence #117 '[1:1]' 'Optional'</para>
    /// </summary>
    [Range(0, 9999)]
    [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
    [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
    public short MessageNumber { get; set; }

    /// <summary>
    ///  Element 'AcqID'
    /// <para>Expected Occurrence #118 '[1:1]' 'Mandatory'</para>
    /// </summary>
    [Range(0, 99999999999)]
    [Ep2XmlItem(Name = "AcqID")]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
    public long AcquirerId { get; set; }

    /// <summary>
    ///  Element 'AddInfo'
    /// <para>Expected Occurrence #119 '[1:1]' 'Optional'</para>
    /// </summary>
    [ValidateEp2Container]
    [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
    public AdditionalInfo AdditionalInfo { get; set; }

    /// <summary>
    ///  Element 'AmtAuth'
    /// <para>Expected Occurrence #126 '[0:1]' 'Optional'</para>
    /// </summary>
    [Range(0, 9999999999999999)]
    [Ep2XmlItem(Name = "AmtAuth")]
    [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
    public long? AmountAuthorised { get; set; }

    /// <summary>
    ///  Element 'AmtOther'
    /// <para>Expected Occurrence #127 '[0:1]' 'Optional'</para>
    /// </summary>
    [Range(0, 9999999999999999)]
    [Ep2XmlItem(Name = "AmtOther")]
    [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
    public long? AmountOther { get; set; }

    /// <summary>
    ///  Element 'AmtAvail'
    /// <para>Expected Occurrence #128 '[0:1]' 'Optional'</para>
    /// </summary>
    [Range(0, 9999999999999999)]
    [Ep2XmlItem(Name = "AmtAvail")]
    [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
    public long? AmountAvailable { get; set; }

    /// <summary>
    ///  Element 'AmtAvailCurrC'
    /// <para>Expected Occurrence #129 '[0:1]' 'Optional'</para>
    /// </summary>
    [Range(0, 999)]
    [Ep2XmlItem(Name = "AmtAvailCurrC")]
    [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
    public short? AmountAvailableCurrencyCode { get; set; }

    /// <summary>
    ///  Element 'AuthC'
    /// <para>Expected Occurrence #139 '[0:1]' 'Mandatory'</para>
    /// </summary>
    [StringLength(6)]
    [RegularExpression(@"^[A-Za-z0-9]*[ ]*$")]
    [Ep2XmlItem(Name = "AuthC")]
    [Ep2ConditionCode(typeof(WhenApproved), Ep2ConditionCode.Mandatory, Direction.Any)]
    public string AuthorisationCode { get; set; }

    /// <summary>
    ///  Element 'AuthRespC'
    /// <para>Expected Occurrence #140 '[1:1]' 'Mandatory'</para>
    /// </summary>
    [StringLength(2)]
    [RegularExpression(@"^[A-Za-z0-9]*$")]
    [Ep2XmlItem(Name = "AuthRespC")]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
    public string AuthorisationResponseCode { get; set; }

    /// <summary>
    ///  Element 'AuthReslt'
    /// <para>Expected Occurrence #141 '[1:1]' 'Mandatory'</para>
    /// </summary>
    [Range(0, 999)]
    [Ep2XmlItem(Name = "AuthReslt")]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
    public short AuthorisationResult { get; set; }

    /// <summary>
    ///  Element 'BalExpDate'
    /// <para>Expected Occurrence #143 '[0:1]' 'Optional'</para>
    /// </summary>
    [RegularExpression(@"^((\d{2})(0[1-9]|1[0-2])(0[1-9]|1[0-9]|2[0-9]|3[0-1]))?$")]
    [Ep2XmlItem(Name = "BalExpDate")]
    [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
    public string BalanceExpirationDate { get; set; }

    /// <summary>
    ///  Element 'IssAuthDat'
    /// <para>Expected Occurrence #153 '[0:1]' 'Optional'</para>
    /// </summary>
    [MaxLength(16)]
    [Ep2XmlItem(Name = "IssAuthDat")]
    [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
    public byte[] IssuerAuthenticationData { get; set; }

    /// <summary>
    ///  Element 'IssScrpt'
    /// <para>Expected Occurrence #156 '[0:1]' 'Optional'</para>
    /// </summary>
    [MaxLength(256)]
    [Ep2XmlItem(Name = "IssScrpt")]
    [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
    public byte[] IssuerScript { get; set; }

    /// <summary>
    ///  Element 'OrignResEMVD'
    /// <para>Expected Occurrence #162 '[0:1]' 'Optional'</para>
    /// </summary>
    [ValidateEp2Container]
    [Ep2XmlItem(Name = "OrignResEMVD")]
    [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
    public OriginalReservationEmvData OriginalReservationEmvData { get; set; }

    /// <summary>
    ///  Element 'PINRetryCnt'
    /// <para>Expected Occurrence #166 '[0:1]' 'Optional'</para>
    /// </summary>
    [Range(0, 9)]
    [Ep2XmlItem(Name = "PINRetryCnt")]
    [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
    public short? PinRetryCounter { get; set; }

    /// <summary>
    ///  Element 'RAP'
    /// <para>Expected Occurrence #167 '[0:1]' 'Optional'</para>
    /// </summary>
    [ValidateEp2Container]
    [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
    public RestrictionsPerAid RestrictionsPerAid { get; set; }

    /// <summary>
    ///  Element 'SubBrand'
    /// <para>Expected Occurrence #193 '[0:1]' 'Optional'</para>
    /// </summary>
    [StringLength(20)]
    [RegularExpression(@"^[A-Za-z0-9]*$")]
    [Ep2XmlItem(Name = "SubBrand")]
    [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
    public string SubBrand { get; set; }

    /// <summary>
    ///  Element 'TrmID'
    /// <para>Expected Occurrence #194 '[1:1]' 'Mandatory'</para>
    /// </summary>
    [RegularExpression(@"^[A-Z0-9]{4}[0-9]{4}$")]
    [Ep2XmlItem(Name = "TrmID")]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
    public string TerminalId { get; set; }

    /// <summary>
    ///  Element 'TrxRefNum'
    /// <para>Expected Occurrence #202 '[1:1]' 'Mandatory'</para>
    /// </summary>
    [Range(0, 99999999999)]
    [Ep2XmlItem(Name = "TrxRefNum")]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
    public long TransactionReferenceNumber { get; set; }

    /// <summary>
    ///  Element 'TrxSeqCnt'
    /// <para>Expected Occurrence #203 '[1:1]' 'Mandatory'</para>
    /// </summary>
    [Range(0, 99999999)]
    [Ep2XmlItem(Name = "TrxSeqCnt")]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
    public int TransactionSequenceCounter { get; set; }

    /// <summary>
    ///  Element 'TrigTrmInit'
    /// <para>Expected Occurrence #204 '[0:1]' 'Optional'</para>
    /// </summary>
    [Range(0, 9999)]
    [Ep2XmlItem(Name = "TrigTrmInit")]
    [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviation.None)]
    public int? TriggerTerminalInit { get; set; }
  }

  /// <summary>
  /// When the authorisation is approved, authorisationCode is mandatory
  /// </summary>
  public class WhenApproved : Ep2ConditionCodeAttribute.IWhen {

    /// <summary>
    /// Indicates if this 'when' expression applies to an instance of <see cref="Ep2Container"/>.
    /// </summary>
    /// <param name="instance">the instance param.</param>
    /// <returns>Returns true if this context should apply the check to this container.</returns>
    public bool DoesApply(Ep2Container instance) {
      // Any container other than an AuthorisationResponse is outside this condition, so the AuthC
      // rule is never enforced on it. Returning false here means "the condition does not apply",
      // not "the check failed", so a foreign container passes through without AuthC being
      // required.
      if (!(instance is AuthorisationResponse)) {
        return false;
      }
      // AuthReslt values from 0 to 99 count as approved, and 100 to 999 count as not approved; for
      // example, 0 and 99 require AuthC, while 100 and 250 do not. The bound is inclusive, so
      // moving it by one changes whether a response at the boundary must carry an authorisation
      // code. AuthReslt is a non-nullable short, so a response that never set it reads as 0 and is
      // treated as approved, which then demands AuthC.
      return ((AuthorisationResponse) instance).AuthorisationResult <= 99;
    }
  }


}
