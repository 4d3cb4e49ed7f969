/*
 * Wraps a RemoveConfigDataNotification as the single Mandatory payload of a Message. It is marked
 * with Ep2ResponseMessage rather than the Mac-encoded request attribute.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.SICONFIG
{
  [Ep2ResponseMessage]

  public class RemoveConfigDataNotificationMessage : Message
  {
    [ValidateEp2Container]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
    public RemoveConfigDataNotification RemoveConfigDataNotification { get; set; }
  }
}
