namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Container
{
    using System.Collections.Generic;

    /// <summary>
    /// Mobile card profile table data required for cardprofile matching.
    /// </summary>
    public class CardProfileTableData
    {
        /// <summary>
        /// The Aid.
        /// </summary>
        public byte[] Aid { get; set; }

        /// <summary>
        /// The card prefix ranges for the current C5 message.
        /// </summary>
        public List<MagStripeRange> MagStripeRanges { get; set; }
    }
}
