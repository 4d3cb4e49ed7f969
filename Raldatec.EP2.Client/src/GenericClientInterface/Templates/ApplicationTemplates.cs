/*
 * Creates IApplication instances with configuration version 0. One method uses fixed sample brand
 * names and an acquirer TC data object list parsed from a hex string; the other takes
 * caller-supplied values.
 */
using Raldatec.EP2.Client.GenericClientInterface.Types;
using Raldatec.EP2.Common;

namespace Raldatec.EP2.Client.GenericClientInterface.Templates
{
    public static class ApplicationTemplates
    {
        public static IApplication GetDefaultApplication(string aid)
        {
            return new Application
            {
                Aid = aid,
                AcquirerTransactionCertificateDataObjectList = Conversion.HexStringToByteArray("9F02065F2A029A039C019505"),
                ApplicationConfigurationVersion = 0,
                Brand = "Test Brand",
                BrandDomestic = "Test Brand Domestic"
            };
        }

        /// <summary>
        /// The same brand string goes into both Brand and BrandDomestic. The acqTcDol array
        /// reference is stored as given, without parsing.
        /// </summary>
        public static IApplication CreateApplication(string aid, byte[] acqTcDol, string brand)
        {
            return new Application
            {
                Aid = aid,
                AcquirerTransactionCertificateDataObjectList = acqTcDol,
                ApplicationConfigurationVersion = 0,
                Brand = brand,
                BrandDomestic = brand
            };
        }
    }
}
