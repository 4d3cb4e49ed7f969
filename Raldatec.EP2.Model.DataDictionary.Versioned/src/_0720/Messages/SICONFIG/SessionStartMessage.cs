/*
 * Wraps a SessionStart as the Mandatory payload of a Message. Its request attribute sets
 * FirstMessageOfSession and uses SecurityExtensionMac encoding instead of Mac. Neither the request
 * nor the response is processed as a stream.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.SICONFIG
{
  [Ep2RequestMessage(FirstMessageOfSession = true, EncodingInformation = Ep2EncodingInformation.SecurityExtensionMac,
    ProcessRequestAsStream = false, ProcessResponseAsStream = false)]

  public class SessionStartMessage : Message
  {
    [ValidateEp2Container]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
    public SessionStart SessionStart { get; set; }
  }
}
