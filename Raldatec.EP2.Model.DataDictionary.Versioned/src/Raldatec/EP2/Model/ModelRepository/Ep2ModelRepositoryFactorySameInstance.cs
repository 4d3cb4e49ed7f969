/*
 * Creates one Ep2ModelRepository in the constructor, initializes it there, and returns that same
 * object from all three getters. Server-side, client-side and serializer callers therefore all
 * work on one object. Any state that one caller changes through its interface is visible through
 * the other interfaces.
 */
using Raldatec.EP2.Model.Extensions;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;

namespace Raldatec.EP2.Model.ModelRepository
{
    /// <summary>
    ///     <para>A factory for repository instances of type Ep2ModelRepository that will always return the same instance
    ///     access via the interfaces.</para>
    /// </summary>
    public class Ep2ModelRepositoryFactorySameInstance : IEp2ModelRepositoryFactory
    {
        /// <summary>
        /// Assigned once by the constructor and readonly, so every getter returns this object for
        /// as long as the factory exists.
        /// </summary>
        private readonly Ep2ModelRepository modelRepo;

        public Ep2ModelRepositoryFactorySameInstance(IEp2ModelLogger logger,
                                                     IEp2ModelExtensionProvider ep2ModelExtensionProvider,
                                                     IInternationalizationConfiguration internationalizationConfiguration,
                                                     IDeviationConfiguration devitationConfiguration)
        {
            // Building and initializing the repository in the constructor means an error in either
            // step shows up when the factory is created, not on a later getter call.
            modelRepo = new Ep2ModelRepository(logger, ep2ModelExtensionProvider, internationalizationConfiguration, devitationConfiguration);
            modelRepo.Initialize();
        }

        /// <summary>
        /// Chains to the full constructor with null as the deviation configuration.
        /// </summary>
        public Ep2ModelRepositoryFactorySameInstance(IEp2ModelLogger logger,
                                                     IEp2ModelExtensionProvider ep2ModelExtensionProvider,
                                                     IInternationalizationConfiguration internationalizationConfiguration)
        : this(logger, ep2ModelExtensionProvider, internationalizationConfiguration, null)
        {
        }

        public IEp2ModelRepositoryServerSide GetEp2ModelRepositoryServerSide()
        {
            // Returns the shared instance directly; the three getters differ only in which
            // interface type they expose it as.
            return modelRepo;
        }

        public IEp2ModelRepositoryClientSide GetEp2ModelRepositoryClientSide()
        {
            return modelRepo;
        }

        public IEp2ModelRepositorySerializer GetEp2ModelRepositorySerializer()
        {
            return modelRepo;
        }
    }
}
