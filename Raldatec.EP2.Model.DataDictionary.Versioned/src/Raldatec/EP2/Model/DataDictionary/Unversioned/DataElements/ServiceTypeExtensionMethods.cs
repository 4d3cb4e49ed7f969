/*
 * Tells whether a ServiceType is one of three e-commerce members; any other value, including
 * unnamed numeric values, yields false.
 */
namespace Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements
{
    public static class ServiceTypeExtensionMethods
    {
        public static bool IsECommerce(this ServiceType serviceType)
        {
            return serviceType == ServiceType.ECommerceInternetWithSecurity
                   || serviceType == ServiceType.ECommerceSetSse
                   || serviceType == ServiceType.ECommerceSetDataOnly;
        }
    }
}
