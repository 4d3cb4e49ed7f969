using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.COI
{
  /// <summary>
  /// Message serves the purpose of informing the EPAS about all configuration updates done by the COIP2 service in the EPAS system.
  /// 
  /// This is typically a banking system message.
  /// </summary>
  [Ep2RequestMessage(
      FirstMessageOfSession = true,
      EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac,
      ProcessRequestAsStream = false,
      ProcessResponseAsStream = false)]
  public class ConfigDataNotificationMessage : Message
  {
    /// <summary>
    /// Gets or sets the configuration data notification.
    /// </summary>
    /// <value>
    /// The configuration data notification.
    /// </value>
    [ValidateEp2Container]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
    public ConfigDataNotification ConfigDataNotification { get; set; }
  }
}
