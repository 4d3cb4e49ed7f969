using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.COI
{
  /// <summary>
  /// The Configuration Data Acknowledge message is sent to COI or OAM by the IAS in response
  /// to a 85 - Configuration Data Notification message.
  /// </summary>
  [Ep2ResponseMessage]
  public class ConfigDataAckMessage : Message
  {
    /// <summary>
    /// Gets or sets the configuration data ack.
    /// </summary>
    /// <value>
    /// The configuration data ack.
    /// </value>
    [ValidateEp2Container]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
    public ConfigDataAck ConfigDataAck { get; set; }
  }
}
