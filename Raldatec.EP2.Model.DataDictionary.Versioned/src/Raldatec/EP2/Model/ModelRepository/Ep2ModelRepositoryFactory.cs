/*
 * Supplies Ep2ModelRepository instances through three interfaces: server side, client side and
 * serializer. The constructors only store the logger, extension provider, internationalization
 * configuration and deviation configuration. Each getter builds a new repository from those four
 * stored dependencies and calls Initialize on it before returning it. Two calls, even to the same
 * getter, give two separate repositories that share only the injected dependencies.
 */
using Raldatec.EP2.Model.Extensions;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;

namespace Raldatec.EP2.Model.ModelRepository
{
    /// <summary>
    ///     Hides the concrete implementation of the model repository to avoid direct dependency. Factory pattern.
    /// </summary>
    public class Ep2ModelRepositoryFactory : IEp2ModelRepositoryFactory
    {
        private readonly IEp2ModelExtensionProvider ep2ModelExtensionProvider;

        private readonly IInternationalizationConfiguration internationalizationConfiguration;

        /// <summary>
        /// Holds null when the three-argument constructor is used, and is passed unchanged to every
        /// repository this factory builds.
        /// </summary>
        private readonly IDeviationConfiguration devitationConfiguration;

        private readonly IEp2ModelLogger logger;

        /// <summary>
        /// Creates no repository here, so nothing is built until a getter is called.
        /// </summary>
        public Ep2ModelRepositoryFactory(IEp2ModelLogger logger,
                                         IEp2ModelExtensionProvider ep2ModelExtensionProvider,
                                         IInternationalizationConfiguration internationalizationConfiguration,
                                         IDeviationConfiguration devitationConfiguration)
        {
            this.ep2ModelExtensionProvider = ep2ModelExtensionProvider;
            this.internationalizationConfiguration = internationalizationConfiguration;
            this.devitationConfiguration = devitationConfiguration;
            this.logger = logger;
        }

        /// <summary>
        /// Chains to the full constructor with null as the deviation configuration.
        /// </summary>
        public Ep2ModelRepositoryFactory(IEp2ModelLogger logger,
                                         IEp2ModelExtensionProvider ep2ModelExtensionProvider,
                                         IInternationalizationConfiguration internationalizationConfiguration)
            : this(logger, ep2ModelExtensionProvider, internationalizationConfiguration, null)
        {
        }

        public IEp2ModelRepositoryServerSide GetEp2ModelRepositoryServerSide()
        {
            // Builds a fresh repository on every call, so state kept in one returned instance is
            // not seen by another.
            Ep2ModelRepository ep2ModelRepository = new Ep2ModelRepository(logger, ep2ModelExtensionProvider, internationalizationConfiguration, devitationConfiguration);
            // Runs Initialize before the instance is returned, so callers get a repository that
            // has already been initialized; if Initialize throws, no repository is returned.
            ep2ModelRepository.Initialize();
            return ep2ModelRepository;
        }

        public IEp2ModelRepositoryClientSide GetEp2ModelRepositoryClientSide()
        {
            // Builds the same kind of repository as the server-side getter, but as a separate
            // object from any repository that getter returned.
            Ep2ModelRepository ep2ModelRepository = new Ep2ModelRepository(logger, ep2ModelExtensionProvider, internationalizationConfiguration, devitationConfiguration);
            ep2ModelRepository.Initialize();
            return ep2ModelRepository;
        }

        public IEp2ModelRepositorySerializer GetEp2ModelRepositorySerializer()
        {
            // Builds a separate repository for serialization, again initialized before it is
            // returned.
            Ep2ModelRepository ep2ModelRepository = new Ep2ModelRepository(logger, ep2ModelExtensionProvider, internationalizationConfiguration, devitationConfiguration);
            ep2ModelRepository.Initialize();
            return ep2ModelRepository;
        }
    }
}
