/*
 * Read-only card application data: AID, acquirer TC data object list, nullable configuration
 * version, and brands.
 */
namespace Raldatec.EP2.Client.GenericClientInterface.Types
{
    public interface IApplication
    {
        string Aid { get; }

        byte[] AcquirerTransactionCertificateDataObjectList { get; }

        long? ApplicationConfigurationVersion { get; }

        string BrandDomestic { get; }

        string Brand { get; }
    }
}
