namespace Raldatec.EP2.Client.GenericClientInterface.Templates
{
    using Raldatec.EP2.Client.GenericClientInterface.Types;

    /// <summary>
    /// This class offers functionality to create typicial usable merchants including all fields for testing purposes. 
    /// This is the same as if you would create the <see cref="Merchant"/> object itself 
    /// but generates the fields with a default parameter. You can alter the fields later on if you want a more specific object.
    /// </summary>
    public static class MerchantTemplates
    {
        /// <summary>
        /// Creates a new <see cref="Merchant"/> object with default adminData.
        /// </summary>
        /// <param name="merchantId">Merchant Id</param>
        /// <returns>config data</returns>
        public static Merchant Default(string merchantId)
        {
            // A merchant gets only its AdminData, which AdminDataTemplates.Default builds from
            // merchantId. Every other Merchant field keeps its default value.
            return new Merchant()
                {
                    AdminData = AdminDataTemplates.Default(merchantId)
                };
        }

        /// <summary>
        /// Creates a new <see cref="Merchant"/> object with all adminData. 
        /// </summary>
        /// <param name="merchantId">Merchant Id</param>
        /// <returns>config data</returns>
        public static Merchant Full(string merchantId)
        {
            // This is the same as Default, except that AdminDataTemplates.Full fills in all admin
            // data fields for the merchant.
            return new Merchant()
                {
                    AdminData = AdminDataTemplates.Full(merchantId)
                };
        }
    }
}
