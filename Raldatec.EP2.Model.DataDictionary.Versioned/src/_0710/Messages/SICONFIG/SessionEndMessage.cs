using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.SICONFIG
{
  /// <summary>
  /// Message sent by the Server to end the session
  /// </summary>
  [Ep2ResponseMessage]
  public class SessionEndMessage : Message
  {
    #region Properties
    /// <summary>
    /// Session End.
    /// </summary>
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
    [ValidateEp2Container]
    public SessionEnd SessionEnd { get; set; }
    #endregion
  }
}
