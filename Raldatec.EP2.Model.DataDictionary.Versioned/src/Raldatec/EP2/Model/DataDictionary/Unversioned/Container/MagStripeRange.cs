namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Container
{
    /// <summary>
    /// The card profile element in C5 - card profile table.
    /// </summary>
    public class MagStripeRange
    {
        /// <summary>
        /// The end index for card profiling.
        /// </summary>
        public string CardProfileEndPrefix { get; set; }

        /// <summary>
        /// The start index for card profiling.
        /// </summary>
        public string CardProfileStartPrefix { get; set; }

        /// <summary>
        /// The pan length.
        /// </summary>
        public int PanLength { get; set; }

        /// <summary>
        /// The service code.
        /// </summary>
        public string ServiceCode { get; set; }
    }
}
