/*
 * Wraps one mandatory ConfigDataStatusResponse as a response message, the status counterpart of
 * ConfigDataResponseMessage, with the response attribute left at its defaults.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.COI
{
  [Ep2ResponseMessage]
  public class ConfigDataStatusResponseMessage : Message
  {
    [ValidateEp2Container]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
    public ConfigDataStatusResponse ConfigDataStatusResponse { get; set; }
  }
}
