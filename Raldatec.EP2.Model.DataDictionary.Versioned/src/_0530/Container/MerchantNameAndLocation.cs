/*
 * Describes a merchant's name and address as an EP2 container, with each property given an XML
 * element name through Ep2XmlItem. Each text field's length and allowed characters are set by
 * attributes, and the numeric country code has a range, so all checking happens wherever
 * DataAnnotations reads those attributes.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container
{
  /// <summary>
  ///   <para>Containing information relating to the originating merchant.</para>
  /// </summary>
  [Ep2XmlItem(Name = "MctNameLoc")]
  public class MerchantNameAndLocation : Ep2Container
  {
#pragma warning disable 1591
    /// <summary>
    /// The pattern accepts any number of characters from U+0000 to U+007E and from U+00A0 to
    /// U+00FF, so U+007F to U+009F and anything above U+00FF fail. An empty string matches, and
    /// DataAnnotations treats null as valid for both this pattern and StringLength.
    /// </summary>
    [StringLength(128), RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$"), Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
    [Ep2XmlItem(Name = "MctAddInfo")]
    public string AdditionalInfo { get; set; }

    [StringLength(48), RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$"), Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
    [Ep2XmlItem(Name = "MctCity")]
    public string City { get; set; }

    [StringLength(48), RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$"), Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
    [Ep2XmlItem(Name = "MctCompName")]
    public string CompanyName { get; set; }

    /// <summary>
    /// Unlike the other text fields, Country has no StringLength, so only the character pattern
    /// limits it.
    /// </summary>
    [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$"), Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
    [Ep2XmlItem(Name = "MctCntry")]
    public string Country { get; set; }

    /// <summary>
    /// This is a non-nullable short, so a code that was never set reads as 0, which is inside the 0
    /// to 999 range.
    /// </summary>
    [Range(0, 999), Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
    [Ep2XmlItem(Name = "MctCntryCode")]
    public short CountryCode { get; set; }

    [StringLength(30), RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$"), Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
    [Ep2XmlItem(Name = "MctPBox")]
    public string PostalBox { get; set; }

    [StringLength(12), RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$"), Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
    [Ep2XmlItem(Name = "MctPC")]
    public string PostalCode { get; set; }

    [StringLength(48), RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$"), Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
    [Ep2XmlItem(Name = "MctStreetName")]
    public string StreetName { get; set; }

    [StringLength(16), RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$"), Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
    [Ep2XmlItem(Name = "MctStreetNum")]
    public string StreetNumber { get; set; }
#pragma warning restore 1591
  }
}
