namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Container
{
    using System.Collections.Generic;

    /// <summary>
    /// The Restrictions Per Aid.
    /// </summary>
    public class RestrictionsPerAid
    {
        /// <summary>
        /// The application identifier this settings belongs to.
        /// </summary>
        public string Aid { get; set; }

        /// <summary>
        /// The list of items that impact the restriction result.
        /// </summary>
        public List<Item> Item { get; set; }

        /// <summary>
        /// The restriction result.
        /// </summary>
        public short? LoyaltyAuthReslt { get; set; }
    }
}
