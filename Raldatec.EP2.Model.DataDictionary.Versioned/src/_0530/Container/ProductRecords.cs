/*
 * Groups a transaction's product records by kind: airline, e-commerce, fuel and recurring records
 * as lists, plus a single shop record.
 */
using System.Collections.Generic;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container
{
  /// <summary>
  ///   <para>Contains information about the product and services that were provided as part of the transaction.</para>
  /// </summary>
  [Ep2XmlItem(Name = "PrRecords")]
  public class ProductRecords : Ep2Container
  {
#pragma warning disable 1591 
    /// <summary>
    /// Unlike the scalar fields in the sibling containers, none of these properties has an
    /// Ep2XmlItem name. Each is marked ValidateEp2Container and Optional.
    /// </summary>
    [ValidateEp2Container, Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
    public List<RecordAirline> RecordsAirline { get; set; }

    [ValidateEp2Container, Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
    public List<RecordECommerce> RecordsECommerce { get; set; }

    [ValidateEp2Container, Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
    public List<RecordFuel> RecordsFuel { get; set; }

    /// <summary>
    /// RecordShop is a single object rather than a list, so at most one shop record can be
    /// attached.
    /// </summary>
    [ValidateEp2Container, Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
    public RecordShop RecordShop { get; set; }

    [ValidateEp2Container, Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
    public List<RecordRecurring> RecordsRecurring { get; set; }
#pragma warning restore 1591
  }
}
