/*
 * Groups a transaction's product records under the PrRecords element. Airline, e-commerce, fuel
 * and recurring records are held as lists, while the shop record is a single object. Every member
 * is optional in any direction and carries ValidateEp2Container. The members take no XML name of
 * their own, so they rely on the names set on each record class.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;

#pragma warning disable 1591

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container
{
  /// <summary>
  /// ProductRecords container data object from EP2
  /// </summary>
  [Ep2XmlItem("PrRecords")]
  public class ProductRecords : Ep2Container
  {
    [ValidateEp2Container]
	[Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Optional, Common.Enums.Direction.Any)]
	public System.Collections.Generic.List<RecordAirline> RecordsAirline { get; set; }

    [ValidateEp2Container]
	[Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Optional, Common.Enums.Direction.Any)]
	public System.Collections.Generic.List<RecordECommerce> RecordsECommerce { get; set; }

    [ValidateEp2Container]
	[Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Optional, Common.Enums.Direction.Any)]
	public System.Collections.Generic.List<RecordFuel> RecordsFuel { get; set; }

    /// <summary>
    /// RecordShop is the only member that is not a list, so this container holds at most one shop
    /// record.
    /// </summary>
    [ValidateEp2Container]
	[Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Optional, Common.Enums.Direction.Any)]
	public RecordShop RecordShop { get; set; }

    [ValidateEp2Container]
	[Ep2ConditionCode(Common.Enums.Ep2ConditionCode.Optional, Common.Enums.Direction.Any)]
	public System.Collections.Generic.List<RecordRecurring> RecordsRecurring { get; set; }
  }
}
