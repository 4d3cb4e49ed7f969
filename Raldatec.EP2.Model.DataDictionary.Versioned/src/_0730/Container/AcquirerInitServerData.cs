/*
 * Describes the acquirer record tagged "aisd" and nests an AcquirerContactAddress that is itself
 * marked for container validation. Its conditions differ by direction. The public key and the
 * server address are Mandatory for In, with no Out entry, and the identifier is Mandatory for Any.
 * The remaining fields list Optional separately for In and for Out.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container
{
 [Ep2XmlItem(Name = "aisd")]
 public class AcquirerInitServerData : Common.Ep2Container
 {
  [ValidateEp2Container]
  [Ep2XmlItem(Name = "AcqCctAddr")]
  [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.In)]
  [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Out)]
  public AcquirerContactAddress AcquirerContactAddress { get; set; }

  [Range(0, 99999999999)]
  [Ep2XmlItem(Name = "AcqID")]
  [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
  public long AcquirerId { get; set; }

  [MaxLength(304)]
  [Ep2XmlItem(Name = "AcqInitPubKey")]
  [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.In)]
  public byte[] InitPublicKey { get; set; }

  [StringLength(255)]
  [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
  [Ep2XmlItem(Name = "AdminRem")]
  [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.In)]
  [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Out)]
  public string AdminRemark { get; set; }

  [ValidateEp2Container]
  [Ep2XmlItem(Name = "CommAddrAcqInitSrv")]
  [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.In)]
  public CommunicationAddress InitServerCommunicationAddress { get; set; }

  /// <summary>
  /// Both dates are kept as strings and checked against the yyyyMMdd format given here: eight
  /// characters of year, month and day.
  /// </summary>
  [ValidateDateTimeOffset("yyyyMMdd")]
  [Ep2XmlItem(Name = "ConfActivDate")]
  [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.In)]
  [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Out)]
  public string ConfigurationActivationDate { get; set; }

  [ValidateDateTimeOffset("yyyyMMdd")]
  [Ep2XmlItem(Name = "DataLastChDate")]
  [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.In)]
  [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Out)]
  public string DataLastChangeDate { get; set; }

  /// <summary>
  /// Nullable so that an absent status stays distinct from 0; when present, the value must be 0, 1
  /// or 2.
  /// </summary>
  [Range(0, 2)]
  [Ep2XmlItem(Name = "DataStatus")]
  [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.In)]
  [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Out)]
  public short? DataStatus { get; set; }
 }
}
