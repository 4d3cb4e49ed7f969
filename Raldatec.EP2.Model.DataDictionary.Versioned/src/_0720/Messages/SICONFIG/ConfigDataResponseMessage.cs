/*
 * Wraps a ConfigDataResponse as the single Mandatory payload of a Message. It is tagged as a
 * request message with Mac encoding, and neither the request nor the response is processed as a
 * stream.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.SICONFIG
{
  [Ep2RequestMessage(EncodingInformation = Ep2EncodingInformation.Mac,
    ProcessRequestAsStream = false, ProcessResponseAsStream = false)]

  public class ConfigDataResponseMessage : Message
  {
    [ValidateEp2Container]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
    public ConfigDataResponse ConfigDataResponse { get; set; }
  }
}
