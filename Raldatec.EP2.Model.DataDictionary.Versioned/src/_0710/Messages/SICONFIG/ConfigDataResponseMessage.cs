using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.SICONFIG
{
  /// <summary>
  /// Message carrying the configuration data to be
  /// downloaded to the terminal.
  /// </summary>
  [Ep2RequestMessage(EncodingInformation = Ep2EncodingInformation.Mac)]
  public class ConfigDataResponseMessage : Message
  {
    #region Properties
    /// <summary>
    /// Configuration Request Response.
    /// </summary>
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
    [ValidateEp2Container]
    public ConfigDataResponse ConfigDataResponse { get; set; }

    #endregion
  }
}
