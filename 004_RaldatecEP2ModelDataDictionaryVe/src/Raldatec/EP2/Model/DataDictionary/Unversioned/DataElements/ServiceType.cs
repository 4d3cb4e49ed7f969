namespace Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements
{
    /// <summary>
    /// Type of service for transaction.
    /// </summary>
    public enum ServiceType : short
    {
        /// <summary>
        /// Regular card present transaction.
        /// </summary>
        EFTPOS,

        /// <summary>
        /// Members take consecutive implicit values from EFTPOS = 0, so order matters.
        /// </summary>
        ECommerceInternetWithSecurity,

        PostalBanking,

        Petrol,

        ECommerceInternetWithoutSecurity,

        ECommerceMailPhoneOrder
    }
}
