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

        ECommerceMailPhoneOrder,

        // Members the callers use that no source gives a code for: they take free codes.
        ECommerceSetSse = 6,
        ECommerceSetDataOnly = 7,

        // Members the client (002) uses that no source gives a code for: they take free codes.
        // Card present is the EFTPOS service: the versioned element allows codes 0 to 5 only.
        CardPresent = EFTPOS,
        ECommerce = 9,
        E_Commerce_Level_1 = 10,
        E_Commerce_Level_2 = 11,
        E_Commerce_Level3 = 12,
        EpfReferenceSet = 13,
        EpfReferenceSetECommerce = 14
    }
}
