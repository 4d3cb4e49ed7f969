/*
 * Mutable data holder for one card application's identifier, data object list, configuration
 * version and brand values; it has no logic.
 */
namespace Raldatec.EP2.Client.GenericClientInterface.Types
{
   public class Application : IApplication
   {
      public string Aid { get; set; }
      public byte[] AcquirerTransactionCertificateDataObjectList { get; set; }
      public long? ApplicationConfigurationVersion { get; set; }
      public string BrandDomestic { get; set; }
      public string Brand { get; set; }
   }
}
