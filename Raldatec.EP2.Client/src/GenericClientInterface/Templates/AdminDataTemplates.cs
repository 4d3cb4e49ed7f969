/*
 * Builds sample AdminData containers for a given merchant id in three variants: a fully populated
 * one, a smaller default one, and an e-commerce one that reuses the default and changes only the
 * service type. Each call creates new objects, so a caller may change the result without affecting
 * later calls. Both date fields take the local current date at call time.
 */
using System;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;

namespace Raldatec.EP2.Client.GenericClientInterface.Templates
{
    public static class AdminDataTemplates
    {
        /// <summary>
        /// Sets every contact and location field, a DataStatus of 1 and the EpfReferenceSet service
        /// type; .Date drops the time of day from both dates.
        /// </summary>
        public static AdminData Full(string merchantId)
        {
            return new AdminData
            {
                AdminRemark = "Sample Merchant",
                ConfigurationActivationDate = DateTimeOffset.Now.Date,
                DataLastChangeDate = DateTimeOffset.Now.Date,
                DataStatus = 1,
                MerchantContactAddress = new MerchantContactAddress
                {
                    City = "Musterstadt",
                    CompanyName = "Example Company AG",
                    CountryCode = 756,
                    Phone = "0041000000000",
                    PostalCode = "9999",
                    PostalBox = "1",
                    Mobile = "0041000000000",
                    ContactFamilyName = "Muster",
                    ContactFirstName = "Max",
                    Email = "info@company.example",
                    Fax = "0041000000000",
                    StreetName = "Musterstrasse",
                    StreetNumber = "1"
                },
                MerchantNameAndLocation = new MerchantNameAndLocation
                {
                    City = "Musterstadt",
                    CompanyName = "Example Company AG",
                    CountryCode = 756,
                    PostalCode = "9999",
                    PostalBox = "1",
                    AdditionalInfo = "None",
                    Country = "CH",
                    StreetName = "Musterstrasse",
                    StreetNumber = "1"
                },
                MerchantId = merchantId,
                ServiceType = ServiceType.EpfReferenceSet
            };
        }

        /// <summary>
        /// Leaves DataLastChangeDate, DataStatus, ServiceType and several address fields unset, so
        /// they keep whatever values AdminData and the address types start with; these include
        /// e-mail, fax, street and the Country string.
        /// </summary>
        public static AdminData Default(string merchantId)
        {
            return new AdminData
            {
                AdminRemark = "Sample Merchant",
                ConfigurationActivationDate = DateTimeOffset.Now.Date,
                MerchantContactAddress = new MerchantContactAddress
                {
                    City = "Musterstadt",
                    CompanyName = "Example Company AG",
                    CountryCode = 756,
                    Phone = "0041000000000",
                    PostalCode = "9999",
                    PostalBox = "1"
                },
                MerchantId = merchantId,
                MerchantNameAndLocation = new MerchantNameAndLocation
                {
                    City = "Musterstadt",
                    CompanyName = "Example Company AG",
                    CountryCode = 756,
                    PostalCode = "9999",
                    PostalBox = "1",
                    AdditionalInfo = "None"
                }
            };
        }

        public static AdminData DefaultECommerce(string merchantId)
        {
            // Because this starts from Default, any change to Default's sample values carries over
            // to the e-commerce variant; only the service type differs.
            var adminData = Default(merchantId);
            adminData.ServiceType = ServiceType.EpfReferenceSetECommerce;
            return adminData;
        }
    }
}
