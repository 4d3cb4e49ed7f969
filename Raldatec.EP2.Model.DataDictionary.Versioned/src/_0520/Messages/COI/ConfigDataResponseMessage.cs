/*
 * Wraps one mandatory ConfigDataResponse as a response message; the response attribute is applied
 * without options, unlike the request's settings.
 */
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.COI
{
  [Ep2ResponseMessage]
  public class ConfigDataResponseMessage : Message
  {
    [ValidateEp2Container]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviation.None)]
    public ConfigDataResponse ConfigDataResponse { get; set; }
  }
}
