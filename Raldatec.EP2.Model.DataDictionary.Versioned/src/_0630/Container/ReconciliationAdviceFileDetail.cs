/*
 * Wraps batch-level reconciliation details under RAFDet; its only member is an optional list of
 * BatchDataReconciliationDetail containers marked with ValidateEp2Container.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;

#pragma warning disable 1591

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container
{
  /// <summary>
  /// ReconciliationAdviceFileDetail container data object from EP2
  /// </summary>
  [Ep2XmlItem("RAFDet")]
  public class ReconciliationAdviceFileDetail : Ep2Container
  {
    [ValidateEp2Container]
	[Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Optional, Common.Enums.Direction.Any)]
	public System.Collections.Generic.List<BatchDataReconciliationDetail> BatchDataReconciliationDetails { get; set; }
  }
}
