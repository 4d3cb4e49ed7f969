/*
 * Header record of the reconciliation advice file report, holding the acquirer, merchant and PMS
 * identifiers, a list of currency entries, the period end date, and the file's own date and time.
 * The class is also marked Ep2StreamItem with TreatAsDom set to true.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using Raldatec.EP2.Model.DataDictionary.Versioned.Validation;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container
{
  /// <summary>
  ///   <para>RAF Report header record </para>
  /// </summary>
  [Ep2XmlItem(Name = "RAFHead")]
  [Ep2StreamItem(TreatAsDom = true)]
  public class ReconciliationAdviceFileHeader : Ep2Container
  {
#pragma warning disable 1591
    /// <summary>
    /// The upper bound 99999999999 is larger than an int can hold, so the double overload of Range
    /// applies.
    /// </summary>
    [Range(0, 99999999999), Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
    [Ep2XmlItem(Name = "AcqID")]
    public long AcquirerId { get; set; }

    /// <summary>
    /// The attribute gives the list the name SetCurrC and each entry the name CurrData.
    /// </summary>
    [ValidateEp2Container, Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Any)]
    [Ep2XmlEp2ContainerListItem(Name = "SetCurrC", ListItemXmlName = "CurrData")]
    public List<CurrencyData> Currencies { get; set; }

    /// <summary>
    /// Eight to fifteen characters whose last seven are digits. The leading part may also be
    /// digits, so "ABC1234567" and an all-digit "12345678" both pass.
    /// </summary>
    [RegularExpression("^[A-Z0-9]{1,8}[0-9]{7}$"), Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
    [Ep2XmlItem(Name = "MctID")]
    public string MerchantId { get; set; }

    [Range(0, 99999999999), Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
    [Ep2XmlItem(Name = "PMSID")]
    public long? PmsId { get; set; }

    [ValidateDateTimeOffset("yyyyMMdd")]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
    [Ep2XmlItem(Name = "PeEndDate")]
    public string PeriodEndDate { get; set; }

    [ValidateDateTimeOffset("yyyyMMdd")]
    [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
    [Ep2XmlItem(Name = "RAFDate")]
    public string ReconciliationAdviceFileDate { get; set; }
    
    /// <summary>
    /// Same optional 24-hour HHmmss pattern as the other time fields, so an empty string also
    /// matches.
    /// </summary>
    [RegularExpression("^((0[0-9]|1[0-9]|2[0-3])[0-5][0-9][0-5][0-9])?$"), Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
    [Ep2XmlItem(Name = "RAFTime")]
    public string ReconciliationAdviceFileTime { get; set; }
#pragma warning restore 1591
  }
}
