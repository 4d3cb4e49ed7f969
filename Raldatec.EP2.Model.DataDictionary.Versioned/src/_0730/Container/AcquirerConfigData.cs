/*
 * Describes one acquirer's configuration record as annotated properties with no logic of its own.
 * Each property pairs an item name and a condition code with standard data-annotation limits. The
 * class-level item name "acd" is the root that the encrypted element's XPath addresses. The two
 * server addresses are nested CommunicationAddress containers. Keys and data object lists are raw
 * byte arrays whose MaxLength limits count bytes.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.Security;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container
{
 [Ep2XmlItem(Name = "acd")]
 public class AcquirerConfigData : Common.Ep2Container
 {
  [MaxLength(304)]
  [Ep2XmlItem(Name = "AcqAuthPubKey")]
  [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
  public byte[] AuthPublicKey { get; set; }

  [MaxLength(304)]
  [Ep2XmlItem(Name = "AcqDSubPubKey")]
  [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
  public byte[] DataSubPublicKey { get; set; }

  /// <summary>
  /// The upper bound allows at most 11 decimal digits, so 99999999999 passes and 100000000000 is
  /// rejected; a long is needed because that bound exceeds the int range.
  /// </summary>
  [Range(0, 99999999999)]
  [Ep2XmlItem(Name = "AcqID")]
  [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
  public long AcquirerId { get; set; }

  [Range(0, 9999)]
  [Ep2XmlItem(Name = "AcqIniInt")]
  [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
  public int InitInterval { get; set; }

  /// <summary>
  /// Accepts either an empty string or exactly six digits read as hours 00–23, minutes 00–59 and
  /// seconds 00–59: "235959" passes, while "240000" fails on the hour pair.
  /// </summary>
  [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
  [Ep2XmlItem(Name = "AcqIniTime")]
  [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
  public string InitTime { get; set; }

  [StringLength(48)]
  [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
  [Ep2XmlItem(Name = "AcqName")]
  [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
  public string Name { get; set; }

  [ValidateEp2Container]
  [Ep2XmlItem(Name = "CommAddrAcqAuthSrv")]
  [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
  public CommunicationAddress AuthServerCommunicationAddress { get; set; }

  [ValidateEp2Container]
  [Ep2XmlItem(Name = "CommAddrAcqDSubSrv")]
  [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
  public CommunicationAddress DataSubServerCommunicationAddress { get; set; }

  [MaxLength(128)]
  [Ep2XmlItem(Name = "KeyPANRctDOL")]
  [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
  public byte[] KeyPANReceiptDOL { get; set; }

  [MaxLength(1)]
  [Ep2XmlItem(Name = "KeyPANRctDOLInd")]
  [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
  public byte[] KeyPANReceiptDOLIndex { get; set; }

  [MaxLength(1)]
  [Ep2XmlItem(Name = "KeyPANRctInd")]
  [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
  public byte[] KeyPanReceiptIndex { get; set; }

  /// <summary>
  /// The XPath repeats the class and property item names, and ReencryptionKeyIndexPropertyName
  /// names KeyPanReceiptIndex as a string. Renaming either item or that property therefore breaks
  /// the link without any compile error.
  /// </summary>
  [Ep2EncryptedDataElement(XPath = "//ep2:acd/ep2:KeyPANRctTrmBlock", ReencryptionKeyIndexPropertyName = "KeyPanReceiptIndex", ReencryptionKeyType = KeyType.KeyPanReceiptAcquirer, Reencrypt = true, Options = EncryptionOption.KeyPanReceiptTrm)]
  [Ep2EncryptedDataElementLength(PlaintextMaxLength = 24)]
  [Ep2XmlItem(Name = "KeyPANRctTrmBlock")]
  [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
  public Common.Ep2EncryptedDataElement<byte[]> KeyPanReceiptTerminalBlock { get; set; }

  [MaxLength(128)]
  [Ep2XmlItem(Name = "AcqTCDOLFollow")]
  [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
  public byte[] AcquirerTransactionCertificateDataObjectListFollowOn { get; set; }

  [MaxLength(128)]
  [Ep2XmlItem(Name = "AcqTCDOLRes")]
  [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
  public byte[] AcquirerTransactionCertificateDataObjectListReservation { get; set; }
 }
}
