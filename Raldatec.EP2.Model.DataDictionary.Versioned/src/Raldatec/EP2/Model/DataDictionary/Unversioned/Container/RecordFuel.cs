namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Container
{
    /// <summary>
    /// Carries the fuel record.
    /// </summary>
    public class RecordFuel
    {
        /// <summary>
        /// The amount of fuel in liters.
        /// </summary>
        public int? Liter { get; set; }

        /// <summary>
        /// The price of fuel.
        /// </summary>
        public Amount Price { get; set; }

        /// <summary>
        /// The description of the fuel.
        /// </summary>
        public string ProductDescription { get; set; }

        /// <summary>
        /// The unit price of fuel.
        /// </summary>
        public Amount UnitPrice { get; set; }
    }
}
