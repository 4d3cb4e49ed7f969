/*
 * Detail record of the reconciliation advice file report, holding an optional list of batch
 * reconciliation details.
 */
using System.Collections.Generic;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container
{
  /// <summary>
  ///   <para>RAF Report detail record </para>
  /// </summary>
  [Ep2XmlItem(Name = "RAFDet")]
  public class ReconciliationAdviceFileDetail : Ep2Container
  {
#pragma warning disable 1591
    /// <summary>
    /// The list is marked ValidateEp2Container and has no Ep2XmlItem name of its own.
    /// </summary>
    [ValidateEp2Container, Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
    public List<BatchDataReconciliationDetail> BatchDataReconciliationDetails { get; set; }
#pragma warning restore 1591
  }
}
