using System.ComponentModel.DataAnnotations;

using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.FE
{
  /// <summary>
  /// The Authorisation Response message contains the parameters needed by the terminal
  /// to take actions on card, cardholder and merchant level.
  ///
  /// Message contents are:
  /// ● Acquirer ID (mandatory)
  /// ● Terminal ID (mandatory)
  /// ● Transaction Sequence Counter (mandatory)
  /// ● Transaction Reference Number (mandatory)
  /// ● Authorisation Response Code (mandatory)
  /// ● Authorisation Result (mandatory)
  /// ● Authorisation Code (conditional)
  /// ● Issuer Authentication Data (optional)
  /// ● Issuer Script (optional)
  /// ● Trigger Terminal Initiative Code (optional)
  /// ● Amount Authorised (optional)
  /// ● Amount Other (optional)
  /// ● Amount Available (optional)
  /// ● PIN Retry Counter (optional)
  /// ● Original Reservation EMV Data (optional)
  /// </summary>
  [Ep2ResponseMessage]
  public class AuthorisationResponseMessage : Message
  {
    /// <summary>
    /// Gets or sets the authorisation response.
    /// </summary>
    /// <value>
    /// The authorisation response.
    /// </value>
    [ValidateEp2Container]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
    public AuthorisationResponse AuthorisationResponse { get; set; }
  }
}
