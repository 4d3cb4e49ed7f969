using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container
{
 [Ep2XmlItem(Name = "AcqCctAddr")]
 public class AcquirerContactAddress : Common.Ep2Container
 {
  /// <summary>
  /// The wide pattern adds the Latin extended, Greek, Cyrillic, Hebrew, general punctuation and
  /// currency-symbol blocks to the basic range. The standard RegularExpression and StringLength
  /// checks treat null and empty as valid, so these two attributes do not reject a missing
  /// mandatory value.
  /// </summary>
  [StringLength(48)]
  [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u024F|\\u0370-\\u04FF|\\u0590-\\u05FF|\\u1E00-\\u1EFF|\\u2000-\\u206F|\\u20A0-\\u20CF]*$")]
  [Ep2XmlItem(Name = "City")]
  [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
  public string City { get; set; }

  [StringLength(48)]
  [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u024F|\\u0370-\\u04FF|\\u0590-\\u05FF|\\u1E00-\\u1EFF|\\u2000-\\u206F|\\u20A0-\\u20CF]*$")]
  [Ep2XmlItem(Name = "CompName")]
  [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
  public string CompanyName { get; set; }

  [StringLength(48)]
  [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u024F|\\u0370-\\u04FF|\\u0590-\\u05FF|\\u1E00-\\u1EFF|\\u2000-\\u206F|\\u20A0-\\u20CF]*$")]
  [Ep2XmlItem(Name = "CctFamN")]
  [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
  public string ContactFamilyName { get; set; }

  [StringLength(48)]
  [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u024F|\\u0370-\\u04FF|\\u0590-\\u05FF|\\u1E00-\\u1EFF|\\u2000-\\u206F|\\u20A0-\\u20CF]*$")]
  [Ep2XmlItem(Name = "CctFrstN")]
  [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
  public string ContactFirstName { get; set; }

  [StringLength(48)]
  [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u024F|\\u0370-\\u04FF|\\u0590-\\u05FF|\\u1E00-\\u1EFF|\\u2000-\\u206F|\\u20A0-\\u20CF]*$")]
  [Ep2XmlItem(Name = "Cntry")]
  [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
  public string Country { get; set; }

  /// <summary>
  /// Only length and character set are checked here, so the pattern does not require any address
  /// shape.
  /// </summary>
  [StringLength(80)]
  [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u024F|\\u0370-\\u04FF|\\u0590-\\u05FF|\\u1E00-\\u1EFF|\\u2000-\\u206F|\\u20A0-\\u20CF]*$")]
  [Ep2XmlItem(Name = "EMail")]
  [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
  public string Email { get; set; }

  [StringLength(20)]
  [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
  [Ep2XmlItem(Name = "FaxNo")]
  [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
  public string Fax { get; set; }

  /// <summary>
  /// Phone numbers are limited to 20 characters from the narrow set, so no digits-only format is
  /// enforced.
  /// </summary>
  [StringLength(20)]
  [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
  [Ep2XmlItem(Name = "PhoneNo")]
  [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
  public string Phone { get; set; }

  [StringLength(30)]
  [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
  [Ep2XmlItem(Name = "PBox")]
  [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
  public string PostalBox { get; set; }

  /// <summary>
  /// A postal code uses the wide character set, unlike the street number, and can hold up to 12
  /// characters.
  /// </summary>
  [StringLength(12)]
  [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u024F|\\u0370-\\u04FF|\\u0590-\\u05FF|\\u1E00-\\u1EFF|\\u2000-\\u206F|\\u20A0-\\u20CF]*$")]
  [Ep2XmlItem(Name = "PC")]
  [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
  public string PostalCode { get; set; }

  [StringLength(48)]
  [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u024F|\\u0370-\\u04FF|\\u0590-\\u05FF|\\u1E00-\\u1EFF|\\u2000-\\u206F|\\u20A0-\\u20CF]*$")]
  [Ep2XmlItem(Name = "StreetName")]
  [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
  public string StreetName { get; set; }

  [StringLength(16)]
  [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
  [Ep2XmlItem(Name = "StreetNum")]
  [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
  public string StreetNumber { get; set; }
 }
}
