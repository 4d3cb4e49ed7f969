using Raldatec.EP2.Model.Extensions;
using Raldatec.EP2.Model.ModelRepository;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;

namespace Raldatec.EP2.Client.GenericClientInterface
{
   /// <summary>
   /// Provides access to a singleton Ep2ModelRepositoryFactory.
   /// It uses an Ep2ModelRepositoryFactorySameInstance as the Ep2ModelRepositoryFactory.
   /// It uses no logger, no external extensions and a default InternationalizationConfiguration configuration.
   /// </summary>
   internal class Ep2ModelRepositoryFactoryProvider
   {
      internal static Ep2ModelRepositoryFactoryProvider Instance
      {
         get;
      }

      static Ep2ModelRepositoryFactoryProvider()
      {
         Instance = new Ep2ModelRepositoryFactoryProvider();
      }

      internal IEp2ModelRepositoryFactory Ep2ModelRepositoryFactory { get; } = new Ep2ModelRepositoryFactorySameInstance(
            new ModelLoggerLogNothing(),
            new NoEp2ExtensionProvider(),
            new InternationalizationConfiguration());

      /// <summary>
      /// Singleton.
      /// </summary>
      private Ep2ModelRepositoryFactoryProvider()
      { }
   }
}
