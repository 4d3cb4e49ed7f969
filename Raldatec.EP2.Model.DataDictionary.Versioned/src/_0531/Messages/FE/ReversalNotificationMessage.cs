using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.FE
{
  /// <summary>
  /// This message serves the purpose of
  /// - Notifying the system after authorisation but before forwarding the transaction to a BIS
  ///  about transactions that are failed before reaching BIS as well as expiry of cancel
  ///    reservation.
  /// </summary>
  [Ep2RequestMessage(
    FirstMessageOfSession = true,
    EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac,
    ProcessRequestAsStream = false,
    ProcessResponseAsStream = false)]
  public class ReversalNotificationMessage : Message
  {
    /// <summary>
    /// Gets or sets the contents of the reversalNotification.
    /// </summary>
    [ValidateEp2Container]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
    public ReversalNotification ReversalNotification { get; set; }
  }
}
