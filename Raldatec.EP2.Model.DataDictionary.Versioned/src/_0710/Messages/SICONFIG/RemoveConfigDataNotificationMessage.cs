using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.SICONFIG
{
  /// <summary>
  /// Message to notify the terminal it must delete the stored data.
  /// </summary>
  [Ep2ResponseMessage]
  public class RemoveConfigDataNotificationMessage : Message
  {
    #region Properties
    /// <summary>
    /// Remove Configuration Data Notification.
    /// </summary>
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
    [ValidateEp2Container]
    public RemoveConfigDataNotification RemoveConfigDataNotification { get; set; }
    #endregion
  }
}
