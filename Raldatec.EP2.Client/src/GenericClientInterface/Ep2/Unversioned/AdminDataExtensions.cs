/*
 * Helpers that trim AdminData to the fields a given variant needs. Full returns the same instance
 * and the trimming variants null fields on it, so the caller's object is changed rather than
 * copied; only Delete builds a new object.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

namespace Raldatec.EP2.Client.GenericClientInterface.Ep2.Unversioned
{
    internal static class AdminDataExtensions
    {
        internal static AdminData Full(this AdminData adminData)
        {
            return adminData;
        }

        /// <summary>
        /// Clears change date, status, service type and the contact and street parts of the
        /// merchant address. MerchantContactAddress must be non-null, or the first address
        /// assignment throws.
        /// </summary>
        internal static AdminData Minimal(this AdminData adminData)
        {
            adminData = Full(adminData);

            adminData.DataLastChangeDate = null;

            adminData.DataStatus = null;

            adminData.MerchantContactAddress.ContactFamilyName = null;
            adminData.MerchantContactAddress.ContactFirstName = null;
            adminData.MerchantContactAddress.Email = null;
            adminData.MerchantContactAddress.Fax = null;
            adminData.MerchantContactAddress.Mobile = null;
            adminData.MerchantContactAddress.PostalBox = null;
            adminData.MerchantContactAddress.StreetName = null;
            adminData.MerchantContactAddress.StreetNumber = null;

            adminData.ServiceType = null;

            return adminData;
        }

        internal static AdminData ECommerceAndPetrol(this AdminData adminData)
        {
            return Full(adminData);
        }

        /// <summary>
        /// Same clearing as Minimal, except that ServiceType is kept.
        /// </summary>
        internal static AdminData ECommerceAndPetrolMinimal(this AdminData adminData)
        {
            adminData = Full(adminData);

            adminData.DataLastChangeDate = null;

            adminData.DataStatus = null;

            adminData.MerchantContactAddress.ContactFamilyName = null;
            adminData.MerchantContactAddress.ContactFirstName = null;
            adminData.MerchantContactAddress.Email = null;
            adminData.MerchantContactAddress.Fax = null;
            adminData.MerchantContactAddress.Mobile = null;
            adminData.MerchantContactAddress.PostalBox = null;
            adminData.MerchantContactAddress.StreetName = null;
            adminData.MerchantContactAddress.StreetNumber = null;

            return adminData;
        }

        /// <summary>
        /// Keeps only MerchantId and leaves the input untouched.
        /// </summary>
        internal static AdminData Delete(this AdminData adminData)
        {
            return new AdminData { MerchantId = adminData.MerchantId };
        }
    }
}
