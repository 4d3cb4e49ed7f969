namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Container
{
    /// <summary>
    /// Carries the recurring transaction information.
    /// </summary>
    public class RecordRecurring
    {
        /// <summary>
        /// The internet address of the merchant.
        /// </summary>
        public string MerchantInternetAddress { get; set; }

        /// <summary>
        /// The phone number of the merchant.
        /// </summary>
        public string MerchantPhoneNumber { get; set; }
    }
}
