/*
 * Provides two ways to hand out initialized version info. Ep2ModelVersionInfoFactory builds and
 * initializes a new Ep2ModelVersionInfo on each call, repeating the per-instance loading of
 * versions and extension initializers every time. Ep2ModelVersionInfoFactorySameInstance does this
 * once in its constructor and returns the same object on every call.
 */
using Raldatec.EP2.Model.Extensions;
using Raldatec.EP2.Model.Extensions.Configuration;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;

namespace Raldatec.EP2.Model.ModelRepository
{
    public class Ep2ModelVersionInfoFactory : IEp2ModelVersionInfoFactory
    {
        private readonly IEp2ModelExtensionProvider ep2ModelExtensionProvider;
        private readonly IEp2ModelLogger logger;

        public Ep2ModelVersionInfoFactory(IEp2ModelLogger logger, IEp2ModelExtensionProvider ep2ModelExtensionProvider)
        {
            this.ep2ModelExtensionProvider = ep2ModelExtensionProvider;
            this.logger = logger;
        }

        public IEp2ModelVersionInfo GetEp2ModelVersionInfo()
        {
            var result = new Ep2ModelVersionInfo(this.logger, this.ep2ModelExtensionProvider);
            result.Initialize();
            return result;
        }
    }

    public class Ep2ModelVersionInfoFactorySameInstance : IEp2ModelVersionInfoFactory
    {
        private readonly Ep2ModelVersionInfo modelVersionInfo;
        
        public Ep2ModelVersionInfoFactorySameInstance(IEp2ModelLogger logger, IEp2ModelExtensionProvider ep2ModelExtensionProvider)
        {
            // Any failure during initialization surfaces from this constructor, so no factory
            // exists that holds a half-initialized instance.
            this.modelVersionInfo = new Ep2ModelVersionInfo(logger, ep2ModelExtensionProvider);
            this.modelVersionInfo.Initialize();
        }

        public IEp2ModelVersionInfo GetEp2ModelVersionInfo()
        {
            return this.modelVersionInfo;
        }
    }
}
