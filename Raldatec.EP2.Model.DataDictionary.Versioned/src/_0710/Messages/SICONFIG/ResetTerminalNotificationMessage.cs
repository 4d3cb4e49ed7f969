using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.SICONFIG
{
  /// <summary>
  /// Message sent by Server to force terminal to reset
  /// at next available time.
  /// </summary>
  [Ep2ResponseMessage]
  public class ResetTerminalNotificationMessage : Message
  {
    #region Properties
    /// <summary>
    /// Reset Terminal Notification.
    /// </summary>
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
    [ValidateEp2Container]
    public ResetTerminalNotification ResetTerminalNotification { get; set; }
    #endregion
  }
}
