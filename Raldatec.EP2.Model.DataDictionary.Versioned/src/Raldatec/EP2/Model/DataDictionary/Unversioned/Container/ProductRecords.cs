namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Container
{
    using System.Collections.Generic;

    /// <summary>
    /// The addidional special airline, preparid order reference, fuel, goods and services, recurring product information
    /// record compiled by the merchant.
    /// </summary>
    public class ProductRecords
    {
        /// <summary>
        /// The records for special airline.
        /// </summary>
        public List<RecordAirline> RecordsAirline { get; set; }

        /// <summary>
        /// The records for order reference.
        /// </summary>
        public List<RecordOrderReference> RecordsOrderReference { get; set; }

        /// <summary>
        /// The records for fuel.
        /// </summary>
        public List<RecordFuel> RecordsFuel { get; set; }

        /// <summary>
        /// Gets or sets the shop record.
        /// </summary>
        public RecordShop RecordShop { get; set; }

        /// <summary>
        /// Gets or sets the recurring record.
        /// </summary>
        public List<RecordRecurring> RecordsRecurring { get; set; }
    }
}
