using System.ComponentModel.DataAnnotations;
using System.Xml;

using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.FE
{
  /// <summary>
  /// This message is used by EPAS to hold the result of a 07 Reversal Notification.
  /// </summary>
  [Ep2ResponseMessage]
  public class ReversalAckMessage : Message
  {
    /// <summary>
    /// Gets or sets the contents of the reversalAck message.
    /// </summary>
    [ValidateEp2Container]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
    public ReversalAck ReversalAck { get; set; }
  }

  /// <summary>
  /// Formerly: 36			FEP2		Reversal Ack Message
  /// </summary>
  [Ep2XmlItem(Name = "revack")]
  public class ReversalAck : Ep2Container
  {
    /// <summary>
    /// Equal to the .MSGNUM attribute of the corresponding FE P2 REVNTF message (if applicable).
    /// 
    /// Only relevant when also applicable to the corresponding message.
    /// </summary>
    [Range(0, 9999)]
    [Ep2ConditionCode(Ep2ConditionCode.Optional)]
    [Ep2XmlItem(Name = "msgnum", NodeType = XmlNodeType.Attribute, NamespaceString = "", NamespacePrefix = "")]
    public short MessageNumber { get; set; }

    /// <summary>
    /// Equal to the AcqId used by the IAS.
    /// </summary>
    [Range(0d, 99999999999d)]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
    [Ep2XmlItem(Name = "AcqID")]
    public long AcquirerId { get; set; }

    /// <summary>
    /// Values: 000 Success
    /// </summary>
    [Range(0, 999)]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
    [Ep2XmlItem(Name = "AuthReslt")]
    public short AuthorisationResult { get; set; }

    /// <summary>
    /// Equal to the TrmId of the SAM, SC or SAR. Format is either “NNN-MMMM” where
    /// NNN = SC/SAR id (e.g. “001”) (form this "NNNN-NNNN")
    /// or
    /// "AAAA-NNNN" where
    /// AAAA = location code of the SAM or SAR (1-4 A/N characters)E.g. “7057-0035”
    /// </summary>
    [RegularExpression("^[A-Z0-9]{4}[0-9]{4}$")]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory)]
    [Ep2XmlItem(Name = "TrmID")]
    public string TerminalId { get; set; }
  }
}
