/*
 * Holds a reconciliation advice file header under RAFHead: acquirer, merchant and PMS identifiers,
 * the period end date, the file date and time, and currency data. DataAnnotations attributes bound
 * the values, and Ep2 attributes name the XML items and set the condition codes.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

#pragma warning disable 1591

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container
{
  /// <summary>
  /// ReconciliationAdviceFileHeader container data object from EP2
  /// </summary>
  [Ep2XmlItem("RAFHead")]
  [Ep2StreamItem(TreatAsDom = true)]
  public class ReconciliationAdviceFileHeader : Ep2Container
  {
    /// <summary>
    /// The Range upper bound of 99999999999 limits the identifier to eleven digits; PmsId below
    /// uses the same bound.
    /// </summary>
    [Ep2XmlItem("AcqID")]
    [Range(0, 99999999999)]
	[Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Mandatory, Common.Enums.Direction.Any)]
	public long AcquirerId { get; set; }

	/// <summary>
	/// The list is named SetCurrC, and each entry is named CurrData.
	/// </summary>
	[Ep2XmlEp2ContainerListItem(Name = "SetCurrC", ListItemXmlName = "CurrData")]
    [ValidateEp2Container]
	[Ep2ConditionCode(Common.Enums.Ep2ConditionCode.TagMandatory, Common.Enums.Direction.Any)]
	public System.Collections.Generic.List<CurrencyData> Currencies { get; set; }

    /// <summary>
    /// Accepts 8 to 15 uppercase letters or digits whose last seven are digits: "AB1234567" passes,
    /// but lowercase letters or fewer than seven trailing digits fail.
    /// </summary>
    [Ep2XmlItem("MctID")]
    [RegularExpression(@"^[A-Z0-9]{1,8}[0-9]{7}$")]
	[Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Mandatory, Common.Enums.Direction.Any)]
	public string MerchantId { get; set; }

    [Ep2XmlItem("PMSID")]
    [Range(0, 99999999999)]
	[Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Mandatory, Common.Enums.Direction.Any)]
	public long? PmsId { get; set; }

    [Ep2XmlItem("PeEndDate")]
    [ValidateDateTimeOffset("yyyyMMdd")]
	[Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Mandatory, Common.Enums.Direction.Any)]
	public string PeriodEndDate { get; set; }

    [Ep2XmlItem("RAFDate")]
    [ValidateDateTimeOffset("yyyyMMdd")]
	[Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Mandatory, Common.Enums.Direction.Any)]
	public string ReconciliationAdviceFileDate { get; set; }

    /// <summary>
    /// The whole group is optional, so an empty string matches; otherwise it needs HHmmss from
    /// 000000 to 235959, so "240000" fails.
    /// </summary>
    [Ep2XmlItem("RAFTime")]
    [RegularExpression(@"^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$")]
	[Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Mandatory, Common.Enums.Direction.Any)]
	public string ReconciliationAdviceFileTime { get; set; }
  }
}
