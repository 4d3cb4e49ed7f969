namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Container
{
    /// <summary>
    /// Carries the goods and services record.
    /// </summary>
    public class RecordShop
    {
        /// <summary>
        /// The price.
        /// </summary>
        public Amount Price { get; set; }

        /// <summary>
        /// The description of the product.
        /// </summary>
        public string ProductDescription { get; set; }
    }
}
