/*
 * A settable IApplication data holder whose configuration version may be null; it has no
 * behaviour.
 */
namespace Raldatec.EP2.Client.GenericClientInterface.Types
{
    public class ContactlessApplication : IApplication
    {
        public string Aid { get; set; }
        public byte[] AcquirerTransactionCertificateDataObjectList { get; set; }
        public long? ApplicationConfigurationVersion { get; set; }
        public string BrandDomestic { get; set; }
        public string Brand { get; set; }
    }
}
