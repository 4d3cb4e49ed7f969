namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Container
{
    /// <summary>
    /// The data relevant for a loyalty transaction.
    /// </summary>
    public class CustomerData
    {
        /// <summary>
        /// The unique id of the loyalty account
        /// </summary>
        public string CustomerId { get; set; }

        /// <summary>
        /// The loyalty brand id.
        /// </summary>
        public short? LoyaltyBrandId { get; set; }

        /// <summary>
        /// Additional loyalty payload that has the following prototype:
        /// L~<tender>/<loyalty id>/barcode|rfid;P~<PIN>;T~<Track 2 Data>;A~<amount>/<content>|<content>...|...;B~<redeemPoints> .
        /// </summary>
        public string Payload { get; set; }
    }
}
