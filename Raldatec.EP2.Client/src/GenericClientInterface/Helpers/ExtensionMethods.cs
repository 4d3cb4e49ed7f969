/*
 * Classifies EP2 service types as e-commerce, both as raw short codes and as the ServiceType enum,
 * and tells whether a parsed XML message is an error notification by looking at the first child of
 * its root.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using System.Xml.Linq;
using System.Linq;

namespace Raldatec.EP2.Client.GenericClientInterface.Helpers
{
    public static class ExtensionMethods
    {
        /// <summary>
        /// Validates whether a service has Ep2 servicetype e-commerce
        /// </summary>
        /// <param name="serviceType"></param>
        /// <returns></returns>
        public static bool IsECommerce(this short? serviceType)
        {
            // Only the three e-commerce levels return true, so null or any other code, including
            // one with no enum member, gives false.
            if (serviceType != null)
            {
                switch (serviceType)
                {
                    case (short)ServiceType.E_Commerce_Level_1:
                    case (short)ServiceType.E_Commerce_Level_2:
                    case (short)ServiceType.E_Commerce_Level3:
                        return true;
                }
            }
            return false;
        }

        public static bool IsECommerce(this ServiceType? serviceType)
        {
            if (serviceType == null) return false;

            switch (serviceType)
            {
                case ServiceType.E_Commerce_Level_1:
                case ServiceType.E_Commerce_Level_2:
                case ServiceType.E_Commerce_Level3:
                    return true;
            }

            return false;
        }


        internal static bool IsErrorNotification(this XDocument doc)
        {
            // Only the first child element is checked, so an errntf element in any later position
            // is not detected, and a root with no children gives false.
            var first = doc.Root.Elements().FirstOrDefault();
            return first != null && first.Name.LocalName == "errntf";
        }
    }
}
