namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Container
{
    /// <summary>
    /// Carries the prepaid order reference record.
    /// </summary>
    public class RecordOrderReference
    {
        /// <summary>
        /// The order id.
        /// </summary>
        public string OrderId { get; set; }

        /// <summary>
        /// The price of the order.
        /// </summary>
        public Amount Price { get; set; }

        /// <summary>
        /// The description of the order.
        /// </summary>
        public string ProductDescription { get; set; }
    }
}
