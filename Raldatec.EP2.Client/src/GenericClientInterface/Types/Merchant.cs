using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

namespace Raldatec.EP2.Client.GenericClientInterface.Types
{
    /// <summary>
    /// class for Merchant specific Information
    /// </summary>
    public class Merchant
    {
        /// <summary>
        /// <see cref="AdminData"/>
        /// </summary>
        public AdminData AdminData { get; set; }

        /// <summary>
        /// The Range for contabilization
        /// </summary>
        public string MerchantRange => AdminData.MerchantId.Substring(0, AdminData.MerchantId.Length - 7) + "0000000";
    }
}
