using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.SICONFIG
{
  /// <summary>
  /// Message received after a RemoveConfigDataNotificationMessage
  /// is sent from the Server to the terminal.
  /// </summary>
  [Ep2RequestMessage(EncodingInformation = Ep2EncodingInformation.Mac)]
  public class RemoveConfigDataAckMessage : Message
  {
    #region Properties
    /// <summary>
    /// Remove Configuration Data Ack.
    /// </summary>
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
    [ValidateEp2Container]
    public RemoveConfigDataAck RemoveConfigDataAck { get; set; }
    #endregion
  }
}
