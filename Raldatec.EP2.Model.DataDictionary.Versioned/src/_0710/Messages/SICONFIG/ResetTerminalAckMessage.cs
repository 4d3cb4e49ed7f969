using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.SICONFIG
{
  /// <summary>
  /// Message received after a ResetTerminalNotificationMessage
  /// is sent from the Server to the terminal.
  /// </summary>
  [Ep2RequestMessage(EncodingInformation = Ep2EncodingInformation.Mac)]
  public class ResetTerminalAckMessage : Message
  {
    #region Properties
    /// <summary>
    /// Reset Terminal Ack.
    /// </summary>
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
    [ValidateEp2Container]
    public ResetTerminalAck ResetTerminalAck { get; set; }
    #endregion
  }
}
